/*
 * Runs the per-scene gameplay HUD and rewards, keyed on the build index from
 * Application.loadedLevel. Start resets the static score and cash, enables the HUD parts each
 * level uses and activates the gun picked under "selectedgun". Update then redraws distance,
 * counters, timer, cash, score and health every frame, and grants a reward each time the score
 * passes the next hundred milestone. The other methods are button handlers that swap the
 * sensitivity panel, zoom rect and ruler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TouchControlsKit;

public class General : MonoBehaviour {

	public static General Instance;
	public GameObject timegiven;
	public GameObject healthGiven;
	public float bloodtimer;
	public Image HealthBar;
	public Text Scoring;
	public Text timerBox;
	public Text counterbox;
	public Text cashtext;
    /// <summary>
    /// cash and score are static but reset to 0 in Start, so their values do not carry over between
    /// scene loads.
    /// </summary>
    public static int cash;
  
    public static int score;
	/// <summary>
	/// The score must exceed this value to earn a milestone. It rises by 100 each time, so
	/// milestones fall at 100, 200, 300 and so on.
	/// </summary>
	public int initialScore = 99;
	public float timer;
	int temp;
	public GameObject Player;
	bool timeronce;
	/// <summary>
	/// One two-second countdown shared by the health bonus popup and the time bonus popup.
	/// </summary>
	float globaltimer;
	bool cashonce;
	public GameObject Gun1, Gun2, Gun3, Gun4;

	public Text DistanceToTarget;
	float  DtoTarget;
	public GameObject Enemy;
	public GameObject Ruler;
	public Image Zoomer;
	public GameObject Touchpad;

	public GameObject Zoomrect;

	public static bool Active;

	public GameObject TouchSensitivityPanel;
	public GameObject GunScript,SensButton;



	// Use this for initialization
	void Start () {
		Active = true;
        Time.timeScale = 1;

        cash = 0;  

        cashonce = false;
		globaltimer = 2f;
		timeronce = false;
		bloodtimer = 1f;
		score = 0;

		Player = GameObject.FindGameObjectWithTag ("Player");

		if (Application.loadedLevel == 1) {
			HealthBar.enabled = true;
			timerBox.enabled = true;
			timer = 0;
		}
		if(Application.loadedLevel == 2){
			HealthBar.enabled = false;
			timerBox.enabled = true;
			timer = 0;
		}
		if (Application.loadedLevel == 5) {
			counterbox.enabled = true;
		}
		// Values other than 1 to 4 change no gun, so each gun keeps its state from the scene.
		if (PlayerPrefs.GetInt ("selectedgun") == 1) {

			Gun1.SetActive (true);
			Gun2.SetActive (false);
			Gun3.SetActive (false);
			Gun4.SetActive (false);

		}
		if (PlayerPrefs.GetInt ("selectedgun") == 2) {
			Gun2.SetActive (true);
			Gun1.SetActive (false);
			Gun3.SetActive (false);
			Gun4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("selectedgun") == 3) {
			Gun3.SetActive (true);
			Gun1.SetActive (false);
			Gun2.SetActive (false);
			Gun4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("selectedgun") == 4) {
			Gun4.SetActive (true);
			Gun1.SetActive (false);
			Gun3.SetActive (false);
			Gun2.SetActive (false);
		}

		Zoomer.GetComponent<Scrollbar> ().value = 0;
		Touchpad.GetComponent<TouchpadBase> ().sensitivity =5;
	}
	public void ZoomPanel(){


		if (GunScript.GetComponent<Gun> ().Zooming == true) {
			// Together these two checks set sensitivity to 5 and then drop it to 0.5 at a zoom of
			// 0.18 or more: a value of 0.1 gives 5, and a value of 0.5 gives 0.5.
			if (Zoomer.GetComponent<Scrollbar> ().value > 0 || Zoomer.GetComponent<Scrollbar> ().value <= 0.15 ) {
				Touchpad.GetComponent<TouchpadBase> ().sensitivity = 5;
			}
			
			if (Zoomer.GetComponent<Scrollbar> ().value == 1 || Zoomer.GetComponent<Scrollbar> ().value >= 0.18) {
				Touchpad.GetComponent<TouchpadBase> ().sensitivity = 0.5f;
			}
			print ("TouychpadSensitivity" + Touchpad.GetComponent<TouchpadBase> ().sensitivity);
			if (Zoomer.enabled == true) {
				Ruler.SetActive (true);
			} else {
				Ruler.SetActive (false);
			}
		} 

	}
	// Update is called once per frame
	void Update () {

		if (Application.loadedLevel > 2 && Application.loadedLevel !=9 && Application.loadedLevel != 14) {
			if (Enemy != null) {
				// If Enemy is gone, DtoTarget keeps its last value. The shown figure is three
				// times the distance, so 40 units shows 120.
				DtoTarget = Vector3.Distance (Player.transform.position, Enemy.transform.position);
			}
			DistanceToTarget.text = (DtoTarget * 3).ToString ("F0"); 
		} 
	if (Application.loadedLevel == 9) {
			counterbox.text = Level5.counter.ToString ();
		}
		if (Application.loadedLevel == 14) {
			counterbox.text = Level9.remaining.ToString ();

		}

		cashtext.text = cash.ToString (); 

		if (Application.loadedLevel == 1) {
			if (healthGiven.activeInHierarchy == true) {
				// The popup stays up for two seconds, then hides and rearms the countdown.
				if (globaltimer >0){
					globaltimer = globaltimer - Time.deltaTime;
				}
				if (globaltimer <= 0) {
					healthGiven.SetActive (false);
					globaltimer = 2f;
				}
			}
		}

		if (Application.loadedLevel == 2) { 
			if (timegiven.activeInHierarchy == true) {
				if (globaltimer >0){
					globaltimer = globaltimer - Time.deltaTime;
				}
				if (globaltimer <= 0) {
					timegiven.SetActive (false);
					globaltimer = 2f;
				}
			}
		}
		timerBox.text = timer.ToString("F0"); //float to int
		if (Application.loadedLevel == 1) {
			timer = timer + Time.deltaTime;
		}
		if (Application.loadedLevel == 2) { 
			timer = timer + Time.deltaTime;
		}

		// Only one milestone is paid per frame, so a score jump past two thresholds is paid out
		// over two frames.
		if (score > initialScore) {

			if (cashonce == false)
			{
					// cashonce is cleared again at the end of this block, so each milestone pays
					// 100 once because initialScore moves on.
					cash += 100;
					cashonce = true;
			}

			if (Application.loadedLevel == 1) {
				if (PlayerHealth.health < 75) {
					
					PlayerHealth.health += 25;

					healthGiven.SetActive (true);
				}
			}
			if (Application.loadedLevel == 2)
			{
				if (timeronce == false)
				{
					timer += 60;
					timegiven.SetActive(true);
					// timeronce stays false, so every milestone in level 2 adds 60 seconds.
					timeronce = false;
				}
			}


			initialScore += 100;
			cashonce = false;
		}
		// Health is on a 0 to 100 scale, so health 75 fills three quarters of the bar.
		HealthBar.fillAmount = PlayerHealth.health / 100f;
		Scoring.text = score.ToString ();
	}

	public void BackToGp(){
		TouchSensitivityPanel.SetActive (false);
		Zoomrect.SetActive (true);
	}
	public void OpenTouchPanel(){
		TouchSensitivityPanel.SetActive (true);
		Zoomrect.SetActive (false);
	}

		public void SensbuttonOff()
	{
		// Active flips between two states, and the zoom rect is shown only on the switch to off.
		if(Active == true){
			Active = false;
			SensButton.SetActive (false);
			Zoomrect.SetActive (true);
			Ruler.SetActive (true);
		} else if (Active == false){
			Active = true;
			SensButton.SetActive (true);
			Ruler.SetActive (false);
		}
	}
}
