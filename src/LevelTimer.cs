/*
 * Measures how long a level takes, and when GuiScript reports completion it turns that time into a
 * bonus, pays the level's base reward plus the bonus into the saved "cash" preference, and
 * animates the payout on screen. Update first advances the timer, then fixes the bonus once, then
 * runs the block matching GuiScript.Instance.currentlevelno. That block credits cash once, then
 * counts the displayed reward up until it reaches the total and freezes time through
 * Time.timeScale. A coroutine started from OnEnable mirrors the bonus into its text field. The
 * once, timeronce and audioonce flags keep each one-off step from repeating on later frames.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelTimer : MonoBehaviour {

	public static  LevelTimer instance;
	/// <summary>
	/// Seconds since Start, measured in scaled time. It selects the bonus tier.
	/// </summary>
	public float timer;
	/// <summary>
	/// Static so other scripts can read it. Start resets it to 0, and it is set once at completion
	/// to 100, 50 or 25.
	/// </summary>
	public static int bonus;
	public static int levelcompletecash;
	/// <summary>
	/// Base reward plus bonus for the finished level. It is written once per completion and then
	/// used as the count-up target.
	/// </summary>
	public static int totalcash;
	/// <summary>
	/// Guards the PlayerPrefs credit so cash is added only on the first completed frame.
	/// </summary>
	private bool once=false;
	/// <summary>
	/// Keeps the bonus from being chosen again while timer keeps rising after completion.
	/// </summary>
	private bool timeronce=false;
	public Text timerbonus;
	public Text totalreward;
	/// <summary>
	/// Value shown in totalreward as it counts up from 0 toward totalcash.
	/// </summary>
	private float temp=0.0f;
	public GameObject countaudio;
	/// <summary>
	/// Makes sure the counting sound is scheduled only once.
	/// </summary>
	private bool audioonce=false;
	private float delay=3.0f;

	// Use this for initialization
	void Start () 
	{
		// Time.timeScale is global and survives scene loads, and the payout ends by setting it to
		// 0, so it has to be restored here.
		Time.timeScale=1.0f;
		timer=0.0f;
		bonus=0;
		levelcompletecash=25;
		once=false;
		timeronce=false;
		temp=0.0f;
		instance=this;
		audioonce=false;
		delay=3.0f;
	}

	/// <summary>
	/// Every 0.1 seconds it copies bonus into timerbonus. The loop only ends when both GuiScript
	/// flags are true, and since WaitForSeconds uses scaled time it also stalls once the payout
	/// sets Time.timeScale to 0.
	/// </summary>
	IEnumerator DisplayTime()
	{
		while(GuiScript.completed==false || GuiScript.failed==false)
		{
			yield return new WaitForSeconds(0.1f);
			timerbonus.text=""+bonus;
			yield return new WaitForSeconds(0.0f);
		}
	}
	
	/// <summary>
	/// OnEnable runs before Start, so the display loop begins as soon as the component is enabled,
	/// and a new loop starts on each re-enable.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(DisplayTime());
	}
	/// <summary>
	/// Called by name through Invoke, so renaming this method stops the scheduled sound from
	/// starting.
	/// </summary>
	void CountSoundOn()
	{
		countaudio.GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Called by name through Invoke once time is frozen, to stop the counting sound.
	/// </summary>
	void CountSoundOff()
	{
		countaudio.GetComponent<AudioSource>().Stop();
	}
	// Update is called once per frame
	void Update () 
	{
		// Keeps counting unless both flags are true, so time still accrues after completion. The
		// bonus below is fixed on the first completed frame and ignores that later growth.
		if(GuiScript.completed==false || GuiScript.failed==false)
		{
			timer+=Time.deltaTime;
		}

		// Runs before the payout blocks so totalcash picks up the bonus in the same frame. If the
		// order were swapped, the first payout would add the bonus left by Start, which is 0.
		if(GuiScript.completed==true)
		{
			Debug.Log("complete"+GuiScript.completed);
			// Tiers: 12.0 seconds gives 100, exactly 15.0 still gives 100, 20.0 gives 50, and 31.0
			// gives 25.
			if(timer<=15.0f)
			{
				if(timeronce==false)
				{
					bonus=100;
					timeronce=true;
				}
			}
			else if(timer>15.0f && timer<=30.0f)
			{
				if(timeronce==false)
				{
					bonus=50;
					timeronce=true;
				}
			}
			else
			{
				if(timeronce==false)
				{
					bonus=25;
					timeronce=true;
				}
			}
		}

		// Level numbers 3 to 20, 22 and 23 each have a block of this shape with its own base
		// reward and count-up rate; any other number gets no payout here. Example for level 3
		// finished in 12 seconds: totalcash = 2900 + 100 = 3000, which is added to "cash" once,
		// and then temp climbs at 500 per second and reaches 3000 after about 6 seconds.
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==3)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}

			// Reads and writes the saved cash in one step, on the first completed frame only.
			if(once==false)
			{
				totalcash=2900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}

			// On the frame temp passes totalcash, both this branch and the next one run. The final
			// shown value can therefore exceed totalcash by up to one frame's step.
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*500;
				if(audioonce==false)
				{	
					// Invoke runs on scaled time, so the sound starts only if time has not been
					// frozen before 2.5 seconds pass.
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				// F1 shows one decimal while counting, for example 1234.6.
				totalreward.text=""+temp.ToString("F1")+"";

			}
			// Switches to a whole number for the final display. Freezing time then makes
			// Time.deltaTime 0, which halts temp, the timer and the display coroutine.
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
	
		}

		// Same steps as the level 3 block with base 3900 and 600 per second. Through level 8, each
		// level adds 1000 to the base and 100 per second to the rate.
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==4)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=3900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*600;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}

		}

		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==5)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=4900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*700;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==6)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=5900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*800;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==7)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=6900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*900;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==8)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=7900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1000;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		// Levels 9 and 10 keep the 1000 per second rate while the base keeps rising by 1000.
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==9)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=8900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1000;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==10)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=9900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1000;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}

		// From level 11 the rate is 1100 per second. For example, 10900 + 100 = 11000 takes about
		// 10 seconds to count.
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==11)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=10900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==12)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=11900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==13)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=12900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==14)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=13900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==15)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=14900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==16)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=15900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==17)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=16900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==18)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=17900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==19)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=18900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
			
		}
		// Level 20 counts at 1200 per second.
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==20)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=19900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1200;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
		}
		// Level 22 uses base 20900 and a rate of 1100 per second.
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==22)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=20900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1100;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
		}
		// Level 23 uses base 21900 at 1400 per second; with a 100 bonus, 22000 takes about 15.7
		// seconds.
		if(GuiScript.completed==true && GuiScript.Instance.currentlevelno==23)
		{
			if(delay>0)
			{
				delay-=Time.deltaTime;
			}
			
			if(once==false)
			{
				totalcash=21900;
				totalcash+=bonus;
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
				once=true;
			}
			
			if(temp<=totalcash)
			{
				temp += Time.deltaTime*1400;
				if(audioonce==false)
				{	
					Invoke("CountSoundOn",2.5f);
					audioonce=true;
				}
				totalreward.text=""+temp.ToString("F1")+"";
				
			}
			if(temp>=totalcash)
			{
				totalreward.text=""+temp.ToString("F0")+"";
				Time.timeScale=0.0f;
			}
		}
		// Checked every frame, so the counting sound is stopped whenever timeScale is 0, whether
		// this class or any other froze time.
		if(Time.timeScale==0.0f)
		{
			Invoke("CountSoundOff",0.0f);
		}
	}
	/// <summary>
	/// Adds the current totalcash to the saved cash again on each call, on top of the credit Update
	/// already made. Because totalcash is static and Start never resets it, a call made before
	/// completion adds whatever value it last held.
	/// </summary>
	public void ScoreShow()
	{
		Debug.Log("ScoreActive");
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+totalcash);
	}

}
