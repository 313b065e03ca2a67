/*
 * Checks the free-cash cooldown buttons, the daily spin gate and the wheel's payouts.
 * FreePanelScript and the menu share cooldown timers saved in PlayerPrefs. DailyBonus compares the
 * saved "timeHr", "time" and "PlayDate" strings with the current time, and SpinningWheel pays
 * according to its final z angle. HoursAgo writes times with DateTime's default ToString, the form
 * that Convert.ToDateTime reads back.
 */
using System;
using StandIn;
using UnityEngine;
using Xunit;

public class RewardTests : Scene
{
	static string HoursAgo(double hours) => DateTime.Now.AddHours(-hours).ToString();

	[Fact]
	public void FreeCashAndCooldowns()
	{
		MainMenuScript menu = Menu();
		FreePanelScript panel = Make<FreePanelScript>();
		Loop.Blank(panel);
		Loop.Frame();
		// Both cash buttons start locked.
		Assert.False(menu.staticb.interactable);
		Assert.False(menu.rewarded.interactable);

		// After 60 seconds the static button opens and its timer label hides, while the rewarded
		// button still waits.
		Loop.Run(60f, 0.5f);
		Assert.True(menu.staticb.interactable);
		Assert.False(menu.statictimer.enabled);
		Assert.False(menu.rewarded.interactable);
		// staticadd pays 10 cash, shows the message and restarts the static cooldown at "60".
		panel.staticadd();
		Assert.Equal(10, PlayerPrefs.GetInt("cash"));
		Assert.Equal("You Have Been Rewarded 10$ Cash !!!", panel.RewardGiven.text);
		Loop.Frame();
		Assert.False(menu.staticb.interactable);
		Assert.Equal("60", menu.statictimer.text);

		// The rewarded button opens after 150 seconds in all. ViewAd pays 30 (10 to 40), saves a
		// 150-second rewardedtimer and restores timeScale to 1.
		Loop.Run(90f, 0.5f);
		Assert.True(menu.rewarded.interactable);
		Time.timeScale = 0f;
		panel.ViewAd();
		Assert.Equal(40, PlayerPrefs.GetInt("cash"));
		Assert.Equal(150f, PlayerPrefs.GetFloat("rewardedtimer"));
		Assert.Equal(1f, Time.timeScale);

		panel.spinbutton();
		Assert.True(panel.spinpanel.activeSelf);
		panel.backfromSpin();
		Assert.False(panel.spinpanel.activeSelf);
	}

	[Fact]
	public void DailySpin()
	{
		MainMenuScript menu = Menu();
		DailyBonus daily = Make<DailyBonus>();
		Loop.Blank(daily);
		Loop.Frame();
		// A fresh "timeHr" locks the spin and starts a 12-hour countdown at "11 : 59 :".
		// Backdating it 13 hours unlocks the spin within two frames.
		Assert.False(menu.spin.interactable);
		Assert.StartsWith("11 : 59 :", daily.hrstime.text);

		PlayerPrefs.SetString("timeHr", HoursAgo(13));
		Loop.Frame();
		Loop.Frame();
		Assert.True(menu.spin.interactable);

		SpinningWheel wheel = Make<SpinningWheel>();
		Loop.Blank(wheel);
		Loop.Frame();
		// An angle of 50 pays 10. The tiny timer ends the spin on the next frame, clearing
		// LetsSpin and relocking the button.
		wheel.transform.localEulerAngles = new Vector3(0f, 0f, 50f);
		wheel.timer = 0.001f;
		wheel.SpinFunction();
		Loop.Frame();
		Assert.False(wheel.spin);
		Assert.Equal(10, PlayerPrefs.GetInt("cash"));
		Assert.Equal("10$", wheel.reward.text);
		Assert.True(wheel.CashReward_Panel.activeSelf);
		Assert.False(DailyBonus.LetsSpin);
		Loop.Frame();
		Assert.False(menu.spin.interactable);
	}

	[Theory]
	[InlineData(5f, 5, false)]
	[InlineData(350f, 5, false)]
	[InlineData(25f, 0, true)]
	[InlineData(50f, 10, false)]
	[InlineData(80f, 0, false)]
	[InlineData(110f, 15, false)]
	[InlineData(140f, 0, true)]
	[InlineData(175f, 20, false)]
	[InlineData(205f, 0, false)]
	[InlineData(235f, 25, false)]
	[InlineData(270f, 0, true)]
	[InlineData(300f, 30, false)]
	[InlineData(330f, 0, false)]
	public void TheWheelsFinalAnglePaysNothingOrSpinsAgain(float angle, int cash, bool again)
	{
		// Payouts by angle: 5 and 350 pay 5, 50 pays 10, 110 pays 15, 175 pays 20, 235 pays 25 and
		// 300 pays 30. Angles 25, 140 and 270 spin again and keep "timeHr", while 80, 205 and 330
		// pay nothing. Every stop resets the timer to between 4 and 6 and leaves "PlayDate" alone.
		PlayerPrefs.SetString("PlayDate", "kept");
		PlayerPrefs.SetString("timeHr", "old");
		SpinningWheel wheel = Make<SpinningWheel>();
		Loop.Blank(wheel);
		wheel.CashReward_Panel.SetActive(false);
		Loop.Frame();
		wheel.transform.localEulerAngles = new Vector3(0f, 0f, angle);
		wheel.timer = 0.001f;
		wheel.SpinFunction();
		Loop.Frame();
		Assert.Equal(cash, PlayerPrefs.GetInt("cash"));
		Assert.Equal(again, wheel.spin);
		Assert.Equal(cash > 0, wheel.CashReward_Panel.activeSelf);
		Assert.Equal(again, PlayerPrefs.GetString("timeHr") == "old");
		Assert.Equal("kept", PlayerPrefs.GetString("PlayDate"));
		Assert.InRange(wheel.timer, 4f, 6f);
	}

	[Theory]
	[InlineData(1.0, false)]
	[InlineData(30.0, true)]
	public void TheSpinOpensOnTheWholeHoursPast(double hours, bool open)
	{
		// One hour since "timeHr" keeps the spin closed and 30 hours opens it. The hourly label is
		// hidden in both cases.
		PlayerPrefs.SetString("timeHr", HoursAgo(hours));
		PlayerPrefs.SetString("time", HoursAgo(hours));
		PlayerPrefs.SetString("PlayDate", HoursAgo(0));
		DailyBonus daily = Make<DailyBonus>();
		Loop.Blank(daily);
		Loop.Frame();
		Assert.Equal(open, DailyBonus.LetsSpin);
		Assert.False(daily.time.gameObject.activeSelf);
	}

	[Fact]
	public void TheTimedBonusCountsDownItsHour()
	{
		PlayerPrefs.SetString("timeHr", HoursAgo(0));
		// With "time" 10 minutes old, the hourly countdown shows 49 whole minutes left.
		PlayerPrefs.SetString("time", HoursAgo(10 / 60.0));
		PlayerPrefs.SetString("PlayDate", HoursAgo(0));
		DailyBonus daily = Make<DailyBonus>();
		Loop.Blank(daily);
		Loop.Frame();
		Assert.StartsWith("49 : ", daily.time.text);
		Assert.True(daily.time.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(30.0, 0)]
	[InlineData(60.0, 1)]
	public void AWholeDayPastRestartsTheDailyCheck(double hours, int restarted)
	{
		PlayerPrefs.SetString("timeHr", HoursAgo(0));
		PlayerPrefs.SetString("time", HoursAgo(0));
		// A "PlayDate" 30 hours old sets dayPast and keeps "d" at 5, while 60 hours resets "d" to
		// 0. Both rewrite "PlayDate" to now.
		PlayerPrefs.SetString("PlayDate", HoursAgo(hours));
		PlayerPrefs.SetInt("d", 5);
		DailyBonus daily = Make<DailyBonus>();
		Loop.Blank(daily);
		Loop.Frame();
		Assert.Equal(restarted == 0, daily.dayPast);
		Assert.Equal(restarted == 0 ? 5 : 0, PlayerPrefs.GetInt("d"));
		Assert.True((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"))).TotalMinutes < 1);
	}
}
