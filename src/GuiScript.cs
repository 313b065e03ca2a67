/*
 * Drives a level's mission flow. Start resets the static flags and reads the scene's build index,
 * and Update polls the static completed and failed flags, which other scripts set. On completion,
 * ComlpleteFuction checks the level's score threshold, unlocks a level through Preferences, banks
 * the run's cash into PlayerPrefs and schedules the complete screen. FailFuction decides, per
 * level, whether a fail screen is due and banks the cash after a delay. cashonce, levelonce and
 * completeonce keep those writes to once per scene load, and the button handlers bank any unbanked
 * cash before leaving the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GuiScript : MonoBehaviour
{
	//Script instance
	public static GuiScript Instance;

	//UI gameobjects
	public GameObject Pauseui;
	public GameObject CompleteUI;
	public GameObject FailUI;
	public GameObject QuitUI;
	public GameObject ScopeUI;
	public GameObject TouchSensitivityPanel;

	//Bools for tasks
	public static bool failed;
	public static bool completed;
	/// <summary>
	/// Set in Start from the active scene's build index; the switch and the if-chains below key
	/// every level rule on this number.
	/// </summary>
	public int currentlevelno;

	//Action camera gameobject
	public GameObject ActionCameraa;

	//Gun gameobject
	public GameObject Gunn;

	//General script gameobject for timer and others
	public GameObject generalScript;

	//Time to wait for success UI screen popup 
	public float delaytimer;

	//Bools for preferences
	public static bool nextbool;
	public static bool mainbool;

	//Check bools
	public bool levelonce;

	//Free mode score
	public int freescore;

	//press sound for buttons
	public GameObject buttonsound;

	//Scope rectangle
	public GameObject ZoomRect;

	//checking bools

	bool completeonce;
	bool failonce;
	/// <summary>
	/// cashonce records that General.cash has already been added to the stored "cash" total in this
	/// scene, so the complete, fail, restart and menu paths never add it twice.
	/// </summary>
	bool cashonce;
	/// <summary>
	/// Statics keep their values across scene loads, so each one is reset here. timeScale is put
	/// back to 1 because a pause or a slow-motion scene can leave it lower.
	/// </summary>
	void Start()
	{
		MainMenuScript.isShowLoadingAd = false;
		Time.timeScale = 1;
		Instance = this;
		General.cash = 0;
		cashonce = false;
		Level02Walk.escape = false;
		levelonce = false;
		nextbool = false;
		failed = false;
		completed = false;
		delaytimer = 3.0f;
		Gun.shot = false;
		completeonce = false;
		failonce = false;
		Application.targetFrameRate = 300;
		currentlevelno = SceneManager.GetActiveScene().buildIndex;
	}

	//Checks the mission's flags every frame: the completion once, the failure while it holds
	void Update()
	{
		// completeonce is set before the call and cleared only in Start, so completion handling
		// runs once per scene even if completed is raised again later.
		if (completed && !completeonce)
		{
			completeonce = true;
			ComlpleteFuction();
		}
		// Called every frame without a guard; FailFuction returns at once unless failed is true.
		FailFuction();
	}

    //Action camera deactive
    public void ActionCameraActive()
	{
		ActionCameraa.SetActive(false);
	}

    //zoom deactive
    public void ZoomDeactive()
	{
		ZoomRect.SetActive(false);
	}

	//To show fail screen
	public void FailActive()
	{
		FailUI.SetActive(true);
	}

    //To show complete screen
    public void CompleteActive()
	{
		CompleteUI.SetActive(true);
	}

    //To show pause ui
    public void PauseActive()
	{
		Pauseui.SetActive(true);
	}

    //To hide pause ui
    public void PauseDeactive()
	{
		Pauseui.SetActive(false);
	}

    //Condition for successfully completing a level
    public void ComlpleteFuction()
	{
		// Each level index has a score threshold. For example, in scene 7 a score of 25 passes the
		// 20 check, while in scene 2 the bar is 20000000. Indexes with no case leave completed
		// unchanged.
		switch (currentlevelno) //checking current template
		{
		case 2:

			if (General.score >= 20000000)
			{
				completed = true;
			}
			break;

		case 3:
		case 4:
		case 5:
		case 6:
		case 8:
		case 15:
		case 17:
		case 19:
		case 20:
		case 21:
		case 22:
		case 23:
			if (General.score >= 10)
			{
                Debug.Log("Completed");
				completed = true;
			}

			break;
		case 7:
		case 12:
			if (General.score >= 20)
			{
				completed = true;
			}

			break;
		case 9:
			if (General.score >= 100)
			{
				completed = true;
			}

			break;
		case 10:
		case 11:
		case 13:
		case 30:
			if (General.score >= 30)
			{
				completed = true;
			}

			break;
		case 14:
		case 18:
			if (General.score >= 100)
			{
				completed = true;
			}

			break;

		case 16:
			if (General.score >= 60)
			{
				completed = true;
			}
			break;
		}

		// When this method is reached from Update, completed is already true and the switch only
		// ever sets it true, so this block runs for any scene index. It is cleared here so that
		// other code testing the flag does not fire again.
		if (completed)
		{
			completed = false;
			Preferences();

			// Adds this run's General.cash to the stored total; cashonce then stops the fail,
			// restart and menu paths from adding it a second time.
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
			cashonce = true;

			Gunn.GetComponent<Gun>().Zooming = false;
            // Invoke uses scaled time: the zoom closes at 0.1 s, the action camera hides at 2 s
            // and the complete screen appears at 2.5 s.
            Invoke("ActionCameraActive", 2);
            Invoke("ZoomDeactive", 0.1f);
            Invoke("CompleteActive", 2.5f);
			
		}
        // Scheduled on every call, whether or not the completion block ran.
        Invoke("TuichiChaping", 1.5f);
    }

    //推迟插屏
	 public void TuichiChaping() {
        Debug.Log("胜利");
        // Reaches the current Android activity through the UnityPlayer class's static
        // currentActivity field and calls its Java method "Move". The using blocks release the
        // Java references. This only works in an Android player.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Move");
            }
        }
    }

    //Condition for fail ui appearence when failed
    public void FailFuction()
	{
        if (failed)
        {

            // Cleared first. The escape-flag branches below set it back to true, which keeps this
            // block running every frame while the flag holds.
            failed = false;


            // Scenes 1, 9, 14, 16 and 18 fail on an empty health bar. These branches do not
            // re-raise failed, so they act only on the frame the flag was set.
            if (currentlevelno == 1)
            {
                if (generalScript.GetComponent<General>().HealthBar.fillAmount == 0)
                {
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                    Gunn.GetComponent<Gun>().Zooming = false;
                }
            }
            else if (currentlevelno == 9 || currentlevelno == 14 || currentlevelno == 16 || currentlevelno == 18)
            {

                if (generalScript.GetComponent<General>().HealthBar.fillAmount == 0)
                {
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                    Gunn.GetComponent<Gun>().Zooming = false;
                }
            }
            else if (currentlevelno == 2)
            {
                // Scene 2 has no fail screen here. When its timer runs out, the score replaces the
                // stored "FreeScore" best only if it is higher.
                if (generalScript.GetComponent<General>().timer <= 0)
                {
                    if (PlayerPrefs.GetInt("FreeScore") < General.score)
                    {
                        PlayerPrefs.SetInt("FreeScore", General.score);
                    }
                }
            }
            else if (currentlevelno == 3)
            {
                if (Level1.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 4)
            {
                if (AttackersSniper.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 5)
            {
                if (Level02Walk.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 6)
            {
                if (Level3.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);

                }
            }
            else if (currentlevelno == 8)
            {
                if (Level9a.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 10)
            {
                if (Level6.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 12)
            {
                if (Level7.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 13)
            {
                if (Level8.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 17)
            {
                if (Level12.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 15)
            {
                // Scene 15 reads the same Level7 flag as scene 12, and scene 22 below reads the
                // same Level9a flag as scene 8.
                if (Level7.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 19)
            {
                if (Level14First.escape)
                {
                    failed = true;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 20)
            {
                if (Level15.escape)
                {
                    failed = true;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 22)
            {
                if (Level9a.escape)
                {
                    failed = true;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }



            // Example: if an escape flag stays set, failed is re-raised every frame and 3.0 is
            // drained by each frame's scaled deltaTime, so about 3 seconds of game time pass
            // before the block below runs.
            if (delaytimer > 0)
            {
                delaytimer -= Time.deltaTime;
            }

            if (delaytimer <= 0)
            {
                // Cash is banked only if completion or an earlier frame has not already done so.
                if(!cashonce)
                {
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
                    cashonce = true;
                }
                Gunn.GetComponent<Gun>().Zooming = false;
                Invoke("ActionCameraActive", 2);
                Invoke("FailActive", 0.2f);
                Invoke("ZoomDeactive", 0.1f);
            }

          
        }
    }
    
	public void PauseButton()
	{
		Debug.Log("暂停");
		// Zoom, camera and touch panel are switched off before timeScale is set to 0, which
		// freezes scaled time for the whole scene.
		Gunn.GetComponent<Gun>().Zooming = false;
		ActionCameraa.SetActive(false);
		TouchSensitivityPanel.SetActive(false);
		// After the pause, the same "Move" call is made on the current Android activity.
		Invoke("PauseActive", 0);
		Time.timeScale = 0;
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("Move");
			}
		}
	}

	public void ResumeButton()
	{
		buttonsound.GetComponent<AudioSource>().Play();
		Invoke("PauseDeactive",0);
		ActionCameraa.SetActive(true);
		// Restores normal time speed after PauseButton froze it.
		Time.timeScale = 1;
	}

    //重玩游戏
	public void RestartButton()
	{
        // Banks the run's cash unless completion or failure already did. The reload then runs
        // Start again, which resets cashonce and the static flags.
        if (!cashonce)
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
        Gunn.GetComponent<Gun>().Zooming = false;

        buttonsound.GetComponent<AudioSource>().Play();
		Application.LoadLevel(Application.loadedLevel);

   
    }

    //下一关
	public void NextButton()
	{
		// These static flags outlive the load of scene 0, so that scene can read them.
		MainMenuScript.levelsMenu = true;
		nextbool = true;
		Application.LoadLevel(0);
		Debug.Log("下一关");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("Move");
			}
		}
	}

    //回主菜单
	public void MainMenuButton()
	{
		if (!cashonce)
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
		// Scene 2 saves its best score, as FailFuction does when the timer runs out.
		if (Application.loadedLevel == 2)
		{
			if (PlayerPrefs.GetInt("FreeScore") < General.score)
			{
				PlayerPrefs.SetInt("FreeScore", General.score);
			}
		}

		if (Application.loadedLevel == 1)
		{
			// Scene 1 stores the larger timer value as its best under "Timer".
			if (PlayerPrefs.GetFloat("Timer") < generalScript.GetComponent<General>().timer)
			{
				PlayerPrefs.SetFloat("Timer", generalScript.GetComponent<General>().timer);
			}
		}
		MainMenuScript.levelsMenu = true;
		Application.LoadLevel(0);
	}

	public void QuitYesButton()
	{
		buttonsound.GetComponent<AudioSource>().Play();
		Application.Quit();
	}

	public void QuitNoButton()
	{
		// Restores the camera and time speed that a quit prompt is expected to have frozen.
		ActionCameraa.SetActive(true);
		QuitUI.SetActive(false);
		Time.timeScale = 1;
	}

    //unlocking levels
	public void Preferences()
	{
		// Maps the current scene index to a "LevelN" unlock key set to 1, and each match sets
		// levelonce so later calls in this scene write nothing. For example, finishing scene 3
		// writes Level2 = 1. The mapping is not a fixed offset: scene 8 writes Level8, scene 12
		// writes Level13, and scenes 22 and 23 write Level7 and Level12.
		if (!levelonce)
		{

			if (Application.loadedLevel == 3)
			{
				PlayerPrefs.SetInt("Level2", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 4)
			{
				PlayerPrefs.SetInt("Level3", 1);
				levelonce = true;

			}

			if (Application.loadedLevel == 5)
			{
				PlayerPrefs.SetInt("Level4", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 6)
			{
				PlayerPrefs.SetInt("Level5", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 7)
			{
				PlayerPrefs.SetInt("Level6", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 8)
			{
				PlayerPrefs.SetInt("Level8", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 9)
			{
				// This branch writes the key but leaves levelonce false.
				PlayerPrefs.SetInt("Level9", 1);
			}

			if (Application.loadedLevel == 10)
			{
				PlayerPrefs.SetInt("Level10", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 11)
			{
				PlayerPrefs.SetInt("Level11", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 12)
			{
				PlayerPrefs.SetInt("Level13", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 13)
			{
				PlayerPrefs.SetInt("Level14", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 14)
			{
				PlayerPrefs.SetInt("Level15", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 15)
			{
				PlayerPrefs.SetInt("Level16", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 16)
			{
				PlayerPrefs.SetInt("Level17", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 17)
			{
				PlayerPrefs.SetInt("Level18", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 18)
			{
				PlayerPrefs.SetInt("Level19", 1);
				levelonce = true;
			}

            if (Application.loadedLevel == 19)
            {
                PlayerPrefs.SetInt("Level20", 1);
                levelonce = true;
            }
            
			if (Application.loadedLevel == 22)
			{
				PlayerPrefs.SetInt("Level7", 1);
				levelonce = true;
			}

			if (Application.loadedLevel == 23)
			{
				PlayerPrefs.SetInt("Level12", 1);
				levelonce = true;
			}
		}
	}
}
