/*
 * Runs two countdowns and a daily check from timestamps stored as strings in PlayerPrefs. Start
 * resets the countdown bases, marks a first launch and runs the day check once. Every frame it
 * redraws a one-hour timer from "time" and an eleven-hour timer from "timeHr". When the eleven
 * hours run out it raises the static LetsSpin flag. All three stored strings are parsed with
 * Convert.ToDateTime, so they must be in a format that the current culture accepts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour {

	public Text time;
	public Text hrstime;
	int mins;
	int secs;
	int hrs;
	int minsHrs;
	public bool dayPast;
	public bool halfHourPassed;
	public bool halfdaypassed;
	public static bool LetsSpin; 
	// Use this for initialization

	void Start () {
		mins = 59;
		secs = 60;
		hrs = 11;
		minsHrs = 59;

		halfHourPassed = false;
		halfdaypassed = false;
		LetsSpin = false;



		if (PlayerPrefs.GetInt ("first") != 1) {
			PlayerPrefs.SetInt ("first", 1);
			halfHourPassed = true;
			halfdaypassed = true;
		}


		dayCheck ();

	}

	void Update () {
		
		timeCheck ();
		On12HourCheck ();


	}

	public void Day(int dayNo){
	}




	public void On12HourCheck(){

		string timenew = PlayerPrefs.GetString ("timeHr");
		System.DateTime oldHr = System.Convert.ToDateTime (timenew);
		System.DateTime newHr = System.DateTime.Now;
		System.TimeSpan NewmyTimer = newHr.Subtract (oldHr);

		// Decided on the whole elapsed hours, so a day or more past also lets the wheel spin.
		if (((hrs - (int)NewmyTimer.TotalHours > 0))) {
			// Example: after 2 h 10 min 5 s it shows 9 : 49 : 55. secs starts at 60, so zero
			// elapsed seconds shows 60.
			hrstime.text = (hrs - NewmyTimer.Hours).ToString () + " : " + (minsHrs - NewmyTimer.Minutes).ToString () + " : " + (secs - NewmyTimer.Seconds).ToString ();

		}
		else {
			LetsSpin = true;
		}
	}

	public void timeCheck(){


		string timenew1 = PlayerPrefs.GetString ("time");

		System.DateTime oldDateTime = System.Convert.ToDateTime (timenew1);
		System.DateTime newDateTime = System.DateTime.Now;

		System.TimeSpan myTimer = newDateTime.Subtract (oldDateTime);

		// Decided on the whole elapsed minutes, so an hour or more past hides the countdown.
		if ((mins - (int)myTimer.TotalMinutes) >= 0) {
			// Example: after 5 min 20 s it shows 54 : 40.
			time.text = (mins - myTimer.Minutes).ToString ()  + " : " + (secs - myTimer.Seconds).ToString ();
		} else {
			time.gameObject.SetActive (false);
		}
	}

	public void dayCheck(){

		string time = PlayerPrefs.GetString ("PlayDate");

		System.DateTime oldtime = System.Convert.ToDateTime (time);
		System.DateTime newtime = System.DateTime.Now;

		System.TimeSpan myTimer1 = newtime.Subtract (oldtime);

		// Only exactly one whole elapsed day counts as a day past, and the date then moves to now.
		// Two or more days resets the date and stores 0 under "d".
		if (myTimer1.Days > 0 && myTimer1.Days <= 1) {
			dayPast = true;
			string a = System.Convert.ToString (newtime);
			PlayerPrefs.SetString ("PlayDate", a);
		} else {
			dayPast = false;
		}

		if (myTimer1.Days > 1) {
			System.DateTime dated = System.DateTime.Now;
			PlayerPrefs.SetString ("PlayDate",dated.ToString());
			PlayerPrefs.SetInt ("d", 0);

		}

	}

}
