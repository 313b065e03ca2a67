/*
 * Covers how a mission ends: a Level script reacts to its target's death or failure, GuiScript
 * shows the complete or fail screen after a delay, and it saves cash and the next mission's unlock
 * key. LevelTimer then pays the mission's base cash plus a time bonus. Tests start a scene with
 * Mission, then either kill the target or set GuiScript.completed and General.score directly, and
 * read PlayerPrefs and UI states.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class MissionEndTests : Scene
{
	// Mission 1 with its target standing 40 ahead of the player
	GameObject MissionOne()
	{
		Mission(3);
		Level1 level = Make<Level1>();
		level.target = Walker(0, 40, 30, 40);
		level.destination = At(100, 40);
		return level.target;
	}

	[Fact]
	public void MissionEnd()
	{
		GameObject target = MissionOne();
		Loop.Frame();
		gun.Scope();
		General.cash = 50;
		Kill(target);
		// Within 2 seconds of the kill, "Level2" is unlocked, the 50 cash is saved and the scope
		// zoom is dropped.
		Assert.True(Loop.RunUntil(() => PlayerPrefs.GetInt("Level2") == 1, 2f));
		Assert.Equal(50, PlayerPrefs.GetInt("cash"));
		Assert.False(gun.Zooming);
		// The complete screen appears between 2.4 and 2.6 seconds later, and the fail screen stays
		// hidden.
		Loop.Run(2.4f);
		Assert.False(gui.CompleteUI.activeSelf);
		Loop.Run(0.2f);
		Assert.True(gui.CompleteUI.activeSelf);
		Assert.False(gui.FailUI.activeSelf);
		gui.MainMenuButton();
		Assert.Equal(50, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void AFlagOnlyFailureShowsTheFailScreenAfterItsDelay()
	{
		Mission(7);
		GameObject destination = At(0, 50);
		Level4 level = new GameObject("Level4").AddComponent<Level4>();
		level.transform.position = destination.transform.position;
		level.destination = destination;
		level.car = Walker(0, 0, 0, 50);
		Loop.Frame();
		General.cash = 20;
		// Nothing kills a target here. The fail screen comes up between 2.9 and 3.4 seconds, and
		// cash is saved both then and on restart.
		Loop.Run(2.9f);
		Assert.False(gui.FailUI.activeSelf);
		Loop.Run(0.5f);
		Assert.True(gui.FailUI.activeSelf);
		Assert.False(gui.CompleteUI.activeSelf);
		Assert.Equal(20, PlayerPrefs.GetInt("cash"));
		gui.RestartButton();
		Assert.Equal(20, PlayerPrefs.GetInt("cash"));
	}

	[Theory]
	[InlineData(3, "Level2")]
	[InlineData(7, "Level6")]
	[InlineData(19, "Level20")]
	[InlineData(22, "Level7")]
	[InlineData(23, "Level12")]
	public void AWonMissionUnlocksTheNextOne(int scene, string key)
	{
		// A completion at score 20 sets exactly one "Level" key to 1, the one after the finished
		// mission. For example, scene 22 (mission 6) unlocks "Level7" and scene 23 (mission 11)
		// unlocks "Level12".
		Mission(scene);
		Loop.Frame();
		General.score = 20;
		GuiScript.completed = true;
		Loop.Frame();
		for (int i = 2; i <= 20; i++) Assert.Equal(key == "Level" + i ? 1 : 0, PlayerPrefs.GetInt("Level" + i));
	}

	[Fact]
	public void PauseResumeRestartAndQuit()
	{
		Mission(5);
		Loop.Frame();
		gun.Zooming = true;
		// Pausing stops time, shows the pause UI, drops the zoom, hides the action camera and
		// makes one Android "Move" call.
		gui.PauseButton();
		Loop.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(gui.Pauseui.activeSelf);
		Assert.False(gun.Zooming);
		Assert.False(gui.ActionCameraa.activeSelf);
		Assert.Equal(new[] { "Move" }, AndroidJavaObject.calls);

		gui.ResumeButton();
		Loop.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(gui.Pauseui.activeSelf);
		Assert.True(gui.ActionCameraa.activeSelf);

		// Time is forced to 0 first to show that QuitNoButton restores it to 1.
		Time.timeScale = 0f;
		gui.QuitNoButton();
		Assert.False(gui.QuitUI.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		General.cash = 30;
		// Restart saves cash and reloads scene 5. Assert.False on the gui object uses Unity's
		// object bool, which is false once the object is destroyed.
		gui.RestartButton();
		Loop.Frame();
		Assert.Equal(30, PlayerPrefs.GetInt("cash"));
		Assert.Equal(5, Application.loadedLevel);
		Assert.False(gui.gameObject);
	}

	[Fact]
	public void NextAsksForTheMenuAndItsMissionList()
	{
		Mission(4);
		Loop.Frame();
		// Next loads scene 0 with levelsMenu and nextbool set. nextbool is then cleared because it
		// is static and would otherwise open the mission list in later menu tests.
		gui.NextButton();
		Loop.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(MainMenuScript.levelsMenu);
		Assert.True(GuiScript.nextbool);
		Assert.Equal(new[] { "Move" }, AndroidJavaObject.calls);
		GuiScript.nextbool = false;
	}

	[Theory]
	[InlineData(2, 50, 80)]
	[InlineData(2, 90, 90)]
	[InlineData(1, 0, 0)]
	public void MainMenuKeepsTheBestFreeScoreOrSurvivalTime(int scene, int score, int best)
	{
		// Only free mode (scene 2) touches FreeScore, keeping the higher of the saved 80 and the
		// score. Only survival (scene 1) writes Timer, replacing 1 with the run's 42.
		Mission(scene);
		Loop.Frame();
		PlayerPrefs.SetInt("FreeScore", 80);
		PlayerPrefs.SetFloat("Timer", 1f);
		General.score = score;
		general.timer = 42f;
		gui.MainMenuButton();
		Assert.Equal(scene == 2 ? best : 80, PlayerPrefs.GetInt("FreeScore"));
		Assert.Equal(scene == 1 ? 42f : 1f, PlayerPrefs.GetFloat("Timer"));
		Loop.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MissionReward()
	{
		GameObject target = MissionOne();
		// Killing the target after 5 seconds ends with time stopped within 10 seconds. Mission 1
		// pays 2900 base plus the 100 bonus, giving 3000 cash. The count sound has stopped and
		// later frames pay nothing more.
		LevelTimer timer = Make<LevelTimer>();
		Loop.Blank(timer);
		Loop.Run(5f);
		Kill(target);
		Assert.True(Loop.RunUntil(() => Time.timeScale == 0f, 10f));
		Assert.Equal(100, LevelTimer.bonus);
		Assert.Equal(3000, PlayerPrefs.GetInt("cash"));
		Assert.True(float.Parse(timer.totalreward.text) >= 3000f);
		Assert.Equal("100", timer.timerbonus.text);
		Assert.False(timer.countaudio.GetComponent<AudioSource>().isPlaying);
		Loop.Run(1f);
		Assert.Equal(3000, PlayerPrefs.GetInt("cash"));
	}

	LevelTimer Reward(int scene, float seconds)
	{
		Mission(scene);
		LevelTimer timer = Make<LevelTimer>();
		Loop.Blank(timer);
		Loop.Frame();
		gui.enabled = false;
		// The elapsed time is set directly before the completion flag, so the bonus depends only
		// on seconds.
		timer.timer = seconds;
		GuiScript.completed = true;
		Loop.Run(1f);
		return timer;
	}

	[Theory]
	[InlineData(14f, 100)]
	[InlineData(20f, 50)]
	[InlineData(40f, 25)]
	public void TheTimeBonusFollowsTheSecondsTaken(float seconds, int bonus)
	{
		// 14 seconds pays a bonus of 100, 20 pays 50 and 40 pays 25, each added to mission 1's
		// base of 2900.
		Reward(3, seconds);
		Assert.Equal(bonus, LevelTimer.bonus);
		Assert.Equal(2900 + bonus, PlayerPrefs.GetInt("cash"));
	}

	[Theory]
	[InlineData(4, 3900)]
	[InlineData(12, 11900)]
	[InlineData(20, 19900)]
	[InlineData(22, 20900)]
	[InlineData(23, 21900)]
	public void EachMissionPaysItsBaseCash(int scene, int cash)
	{
		// With 0 seconds the bonus is 100. Scenes 3–20 pay 1000 × scene − 100 (scene 12 gives
		// 11900), scene 22 pays 20900 and scene 23 pays 21900.
		LevelTimer timer = Reward(scene, 0f);
		Assert.Equal(cash + 100, LevelTimer.totalcash);
		Assert.Equal(cash + 100, PlayerPrefs.GetInt("cash"));
		Assert.True(float.Parse(timer.totalreward.text) > 0f);
	}
}
