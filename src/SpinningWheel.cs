/*
 * Runs a prize wheel: SpinFunction sets spin, then each fixed step turns the wheel by an amount
 * tied to a shrinking timer, so it slows to a stop. When the timer runs out, the wheel's z angle
 * picks a band: cash bands add to the "cash" PlayerPref and show the reward panel, empty bands
 * only end the spin, and three bands keep spin set so the wheel turns again. Every finished
 * outcome stores a cooldown and the current time and clears DailyBonus.LetsSpin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;


public class SpinningWheel : MonoBehaviour {
	/// <summary>
	/// Seconds of spinning left, and also the rotation factor, so the wheel slows as the timer
	/// drops.
	/// </summary>
	public float timer;
	public bool spin;
	public GameObject Spinbutton;
	public Text reward,time;
	public GameObject CashReward_Panel;
	public Text CashReward;
	public float oldDate, oldTime;

    void Start()
    {
        // The integer Range excludes its max, so the first spin lasts 2, 3 or 4 seconds.
        timer = UnityEngine.Random.Range(2, 5);
    }
	void FixedUpdate () {
	
		if(spin)
		{
			if (timer > 0.0f) 
			{
				timer -= Time.deltaTime;
				// Turns timer*1.5 degrees per step: a timer near 3 gives about 4.5 degrees, and
				// the step shrinks to nothing as the timer reaches 0.
				this.gameObject.transform.Rotate (0, 0, timer * 1.5f);

			}

			if(timer<=0)
			{
				// localEulerAngles.z lies in 0–360, so this band wraps through 0 with an OR;
				// angles between bands, such as 14.5, match none and leave spin set.
				if (this.gameObject.transform.localEulerAngles.z > 344.0f || this.gameObject.transform.localEulerAngles.z < 14.0f) {
					{
						PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 5);
						reward.text = "5$";
						// Every finished outcome stores 250 under "spintimer" and the current time
						// under "timeHr".
						PlayerPrefs.SetFloat ("spintimer", 250);
						spin = false;
						CashReward.text = "You Have Been Rewarded 5$ Cash !!!";
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						CashReward_Panel.SetActive (true);
						Spinbutton.SetActive (false);

					}

				}

				// Re-spin band: spin stays true and, with the timer reset below, the wheel turns
				// once more.
				if (this.gameObject.transform.localEulerAngles.z > 15.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 35.0f) {
						Spinbutton.SetActive (false);
						spin = true;


					}

				}

				if (this.gameObject.transform.localEulerAngles.z > 36.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 66.0f) {
						// Same steps as the 5$ band, with 10 added to the stored cash.
						PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10);
						reward.text = "10$";
						PlayerPrefs.SetFloat ("spintimer", 250);
						CashReward.text = "You Have Been Rewarded 10$ Cash !!!";
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						spin=false;
						CashReward_Panel.SetActive (true);
						Spinbutton.SetActive (false);



					}

				}

				// Empty band: ends the spin and stores the cooldown, but adds no cash and opens no
				// panel.
				if (this.gameObject.transform.localEulerAngles.z > 67.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 97.0f) {
					
						PlayerPrefs.SetFloat ("spintimer", 250);
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						spin = false;
						Spinbutton.SetActive (false);

					}

				}

				if (this.gameObject.transform.localEulerAngles.z > 98.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 128.0f) {
						PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 15);
						reward.text = "15$";
						PlayerPrefs.SetFloat ("spintimer", 250);
						spin = false;
						CashReward.text = "You Have Been Rewarded 15$ Cash !!!";
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						CashReward_Panel.SetActive (true);
						Spinbutton.SetActive (false);



					}

				}

				if (this.gameObject.transform.localEulerAngles.z > 129.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 159.0f) {
						spin = true;

						Spinbutton.SetActive (false);

					}

				}

				if (this.gameObject.transform.localEulerAngles.z > 160.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 190.0f) {
						PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 20);
						reward.text = "20$";
						PlayerPrefs.SetFloat ("spintimer", 250);
						spin = false;
						CashReward.text = "You Have Been Rewarded 20$ Cash !!!";
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						CashReward_Panel.SetActive (true);
						Spinbutton.SetActive (false);



					}

				}

				if (this.gameObject.transform.localEulerAngles.z > 191.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 221.0f) {

						PlayerPrefs.SetFloat ("spintimer", 250);
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						spin = false;
						Spinbutton.SetActive (false);

					}
				}

				if (this.gameObject.transform.localEulerAngles.z > 222.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 252.0f) {
						PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 25);
						reward.text = "25$";
						PlayerPrefs.SetFloat ("spintimer", 250);
						spin = false;
						CashReward.text = "You Have Been Rewarded 25$ Cash !!!";
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						CashReward_Panel.SetActive (true);
						Spinbutton.SetActive (false);

					}
				}

				if (this.gameObject.transform.localEulerAngles.z > 253.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 283.0f) {
						spin = true;

						Spinbutton.SetActive (false);

					}
				}

				if (this.gameObject.transform.localEulerAngles.z > 284.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 314.0f) {
						PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 30);
						reward.text = "30$";
						PlayerPrefs.SetFloat ("spintimer", 250);
						CashReward.text = "You Have Been Rewarded 30$ Cash !!!";
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						spin = false;
						Spinbutton.SetActive (false);
						CashReward_Panel.SetActive (true);
					}
				}

				if (this.gameObject.transform.localEulerAngles.z > 315.0f) {
					if (this.gameObject.transform.localEulerAngles.z < 343.0f) {
						PlayerPrefs.SetFloat ("spintimer", 250);
						PlayerPrefs.SetString ("timeHr", DateTime.Now.ToString ());
						DailyBonus.LetsSpin = false;
						spin = false;
						Spinbutton.SetActive (false);
					}

				}
				// Runs after every stop and sets 4 to 6 seconds for the next spin, which starts on
				// the next step if spin is still set, or on the next SpinFunction call.
				timer = UnityEngine.Random.Range(4, 7);
				Debug.Log ("reward");
			}
		}
	}
	/// <summary>
	/// Only sets the flag; all rotation and payout happen in FixedUpdate.
	/// </summary>
	public void SpinFunction()
	{
		spin = true;
	}


}
