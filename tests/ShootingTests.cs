/*
 * Exercises the Gun, DamageManager and General scripts inside a mission scene. Gun fires along its
 * transform, and a hit lowers the target's hp. Kill deactivates the target and adds score. General
 * turns score into cash, health, extra time and kill counters, and drives the HUD labels and the
 * touchpad sensitivity.
 */
using StandIn;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : Scene
{
	[Fact]
	public void Shooting()
	{
		Mission(3);
		gun.bullet = PlayersBullet();
		GameObject target = Walker(0, 40, 0, 80);
		Loop.Frame();
		Assert.False(Gun.shot);
		gun.transform.LookAt(target.transform);
		// Firing sets Gun.shot and takes 100 from the target's 500 hp. The kill then hides it and
		// adds 10 score.
		gun.Fire();
		Assert.True(Gun.shot);
		Assert.Equal(400f, target.GetComponent<DamageManager>().hp);
		Kill(target);
		Assert.False(target.activeSelf);
		Assert.Equal(10, General.score);
	}

	[Fact]
	public void AMissHurtsNothingAndAFallenTargetIsNotHitAgain()
	{
		Mission(3);
		GameObject target = Walker(0, 40, 0, 80);
		GameObject behind = Walker(0, 60, 0, 80);
		Loop.Frame();
		// Aimed 30 units to the side, the first shot misses. After the kill, the next shot takes
		// 100 from the walker behind, not from the fallen target.
		gun.transform.LookAt(At(30, 40).transform);
		gun.Fire();
		Assert.Equal(500f, target.GetComponent<DamageManager>().hp);
		Kill(target);
		gun.Fire();
		Assert.Equal(400f, behind.GetComponent<DamageManager>().hp);
		Assert.Equal(10, General.score);
	}

	[Theory]
	[InlineData(0.1f, 5f)]
	[InlineData(0.5f, 0.5f)]
	public void WhileZoomedTheSensitivityFollowsTheZoomSlider(float zoom, float sensitivity)
	{
		Mission(3);
		Loop.Frame();
		TouchpadBase touchpad = general.Touchpad.GetComponent<TouchpadBase>();
		general.Zoomer.GetComponent<Scrollbar>().value = zoom;
		touchpad.sensitivity = 1f;
		// Unzoomed, ZoomPanel leaves the sensitivity alone. Zoomed, a slider value of 0.1 gives 5
		// and 0.5 gives 0.5.
		general.ZoomPanel();
		Assert.Equal(1f, touchpad.sensitivity);

		gun.Scope();
		Assert.True(gun.Zooming);
		general.ZoomPanel();
		Assert.Equal(sensitivity, touchpad.sensitivity);
		gun.Scope();
		Assert.False(gun.Zooming);
	}

	[Fact]
	public void Hud()
	{
		Mission(3);
		// A "selectedgun" of 3 shows only Gun3, and the touchpad starts at a sensitivity of 5.
		PlayerPrefs.SetInt("selectedgun", 3);
		general.Enemy = At(0, 20);
		PlayerHealth.health = 40f;
		Loop.Frame();
		Assert.Equal(new[] { false, false, true, false }, new[] { general.Gun1.activeSelf, general.Gun2.activeSelf, general.Gun3.activeSelf, general.Gun4.activeSelf });
		Assert.Equal(5f, general.Touchpad.GetComponent<TouchpadBase>().sensitivity);
		General.score = 30;
		General.cash = 70;
		Loop.Frame();
		Assert.Equal("30", general.Scoring.text);
		Assert.Equal("70", general.cashtext.text);
		Assert.Equal("60", general.DistanceToTarget.text);
		// The health bar fills to health / 100, so 40 gives 0.4.
		Assert.Equal(0.4f, general.HealthBar.fillAmount);

		general.OpenTouchPanel();
		Assert.True(general.TouchSensitivityPanel.activeSelf);
		Assert.False(general.Zoomrect.activeSelf);
		general.BackToGp();
		Assert.False(general.TouchSensitivityPanel.activeSelf);
		Assert.True(general.Zoomrect.activeSelf);
	}

	[Fact]
	public void EachHundredPointsPaysAHundredCashOnce()
	{
		Mission(3);
		Loop.Frame();
		// Score 100 pays 100 cash. Rising to 250 pays only for the second hundred, 200 in all, so
		// each hundred is paid once.
		General.score = 100;
		Loop.Run(1f);
		Assert.Equal(100, General.cash);
		General.score = 250;
		Loop.Run(1f);
		Assert.Equal(200, General.cash);
	}

	[Fact]
	public void SurvivalHealsAndCountsTheTimeUp()
	{
		Mission(1);
		Loop.Frame();
		// In survival, reaching 100 heals 25 (50 to 75) and shows a popup that hides before 2.1
		// seconds pass. Reaching 200 does not heal again.
		PlayerHealth.health = 50f;
		General.score = 100;
		Loop.Frame();
		Assert.Equal(75f, PlayerHealth.health);
		Assert.True(general.healthGiven.activeSelf);
		Loop.Run(2.1f);
		Assert.False(general.healthGiven.activeSelf);
		Assert.Equal("2", general.timerBox.text);

		General.score = 200;
		Loop.Frame();
		Assert.Equal(75f, PlayerHealth.health);
	}

	[Fact]
	public void FreeModeAddsAMinuteWithAPopup()
	{
		Mission(2);
		Loop.Run(1f);
		General.score = 100;
		Loop.Frame();
		// In free mode, one second plus the 100-point minute leaves the timer between 61 and 61.1.
		// The health bar is disabled.
		Assert.InRange(general.timer, 61f, 61.1f);
		Assert.True(general.timegiven.activeSelf);
		Loop.Run(2.1f);
		Assert.False(general.timegiven.activeSelf);
		Assert.False(general.HealthBar.enabled);
	}

	[Fact]
	public void ScenesNineAndFourteenShowTheirKillCounters()
	{
		// Scene 9's counter reads 8 at score 20 and scene 14's reads 7 at score 30. At 10 points a
		// kill, that is two and three kills counted off.
		Mission(9);
		Make<Level5>().GeneralScript = general.gameObject;
		Loop.Frame();
		General.score = 20;
		Loop.Run(0.1f);
		Assert.Equal("8", general.counterbox.text);

		Mission(14);
		Loop.Blank(Make<Level9>());
		Loop.Frame();
		General.score = 30;
		Loop.Run(0.1f);
		Assert.Equal("7", general.counterbox.text);
	}
}
