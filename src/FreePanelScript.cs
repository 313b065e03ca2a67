/*
 * Button handlers for a rewards panel. Two of them grant cash by adding to the "cash" value in
 * PlayerPrefs, store a cooldown value and show the reward panel with a message. The others show or
 * hide the spin panel. Each handler first plays the shared button sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreePanelScript : MonoBehaviour {


	public bool heyzaponce;
	public GameObject spinpanel;

	public GameObject CashRewarded_Panel;
	public Text RewardGiven;


	public GameObject buttonSound;
	// Use this for initialization
	void Start () {
		heyzaponce = false;
	}

	/// <summary>
	/// Grants 10 cash with a 60-second cooldown.
	/// </summary>
	public void staticadd(){
		
		buttonSound.GetComponent<AudioSource> ().Play ();
		// A missing "cash" key reads as 0, so the first grant stores 10.
		PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10);  //FreemoneyGiven
		PlayerPrefs.SetFloat ("statictimer", 60f);

		CashRewarded_Panel.SetActive (true);



		RewardGiven.text = "You Have Been Rewarded 10$ Cash !!!";
	}

	public void spinbutton(){
		buttonSound.GetComponent<AudioSource> ().Play ();
		spinpanel.SetActive (true);
	}
	public void backfromSpin(){
		buttonSound.GetComponent<AudioSource> ().Play ();
		spinpanel.SetActive (false);
	}
    
    public void ViewAd(){
		buttonSound.GetComponent<AudioSource> ().Play ();
		PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 30);	//FreemoneyGiven
		PlayerPrefs.SetFloat ("rewardedtimer", 150f);	//rewardedtimer = 150
		CashRewarded_Panel.SetActive (true);

		RewardGiven.text = "You Have Been Rewarded 30$ Cash !!!";


		// Sets time back to normal speed even if it was paused or slowed.
		Time.timeScale = 1;
	}

	public void BackFromSpin(){
		buttonSound.GetComponent<AudioSource> ().Play ();
		spinpanel.SetActive (false);
	}



}
