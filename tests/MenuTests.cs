/*
 * Checks MainMenuScript's mode, mission and panel navigation, along with its first-launch
 * bookkeeping in PlayerPrefs. Every test opens the menu through OpenMenu, one frame after Menu(),
 * and then calls the button handlers. It reads the results from the static
 * MainMenuScript.leveltoload, the UI objects' active states and the saved prefs.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	MainMenuScript menu;

	public MenuTests()
	{
		// GuiScript.nextbool is static, and when set it makes the menu open straight onto the
		// mission list. Clearing it keeps tests independent.
		GuiScript.nextbool = false;
	}

	void OpenMenu()
	{
		menu = Menu();
		Loop.Frame();
	}

	[Fact]
	public void MenuModes()
	{
		// On a first launch (no "firsttimer") the menu writes a "timeHr" value and sets
		// "firsttimer" to 1.
		PlayerPrefs.SetInt("FreeScore", 70);
		PlayerPrefs.SetFloat("Timer", 95f);
		OpenMenu();
		Assert.NotEqual("", PlayerPrefs.GetString("timeHr"));
		Assert.Equal(1, PlayerPrefs.GetInt("firsttimer"));

		// Free gives leveltoload 2 and shows the saved FreeScore of 70. Levels hides that score
		// but keeps leveltoload at 2.
		menu.Free();
		Loop.Frame();
		Assert.Equal(2, MainMenuScript.leveltoload);
		Assert.True(menu.FreeScore.enabled);
		Assert.Equal("70", menu.FreeScore.text);

		menu.Levels();
		Loop.Frame();
		Assert.False(menu.FreeScore.enabled);
		Assert.Equal(2, MainMenuScript.leveltoload);

		// Survival gives leveltoload 1 and shows the saved Timer, which starts with "95".
		menu.Survival();
		Loop.Frame();
		Assert.Equal(1, MainMenuScript.leveltoload);
		Assert.StartsWith("95", menu.SurvivalTimer.text);

		menu.Play();
		Assert.True(menu.LevelsUI.activeSelf);
		Assert.False(menu.MainUI.activeSelf);
		menu.Settings();
		Assert.True(menu.settingsui.activeSelf);
		menu.Backtomain();
		Assert.False(menu.settingsui.activeSelf);
		menu.shop();
		Assert.True(menu.cashpanel.activeSelf);
		menu.freepanel();
		Assert.True(menu.freecashpanel.activeSelf);
		menu.backfromfree();
		Assert.False(menu.freecashpanel.activeSelf);

		// The volume scrollbar's value reaches AudioListener.volume on the next frame.
		menu.volume.GetComponent<Scrollbar>().value = 0.25f;
		Loop.Frame();
		Assert.Equal(0.25f, AudioListener.volume);

		menu.QuitButton();
		// AndroidJavaObject.calls records every Android call in order, ending with "Quit" after
		// two "Move" calls.
		Assert.Equal(new[] { "Move", "Move", "Quit" }, AndroidJavaObject.calls);
	}

	[Fact]
	public void LaterLaunchesKeepTheSavedCooldowns()
	{
		// A later launch loads the saved statictimer of 5, has counted it down by the first frame,
		// and leaves "timeHr" unwritten.
		PlayerPrefs.SetInt("firsttimer", 1);
		PlayerPrefs.SetFloat("statictimer", 5f);
		OpenMenu();
		Assert.True(PlayerPrefs.GetFloat("statictimer") < 5f);
		Assert.Equal("", PlayerPrefs.GetString("timeHr"));
	}

	[Fact]
	public void ModesStepBetweenOneAndThreeAndGunsBackFollowsTheMode()
	{
		OpenMenu();
		// modeback on the first mode hides modetonext. Two steps forward and three back clamp at
		// the low end, giving leveltoload 2, while four steps forward clamp at the high end,
		// giving 1.
		menu.modeback();
		Loop.Frame();
		Assert.False(menu.modetonext.activeSelf);
		menu.modenext();
		menu.modenext();
		menu.modeback();
		menu.modeback();
		menu.modeback();
		Loop.Frame();
		Assert.Equal(2, MainMenuScript.leveltoload);
		// GunsBack returns to ModeUI from mode selection. After Levels it reopens LevelsUI and
		// hides gunsui instead.
		menu.GunsBack();
		Assert.True(menu.ModeUI.activeSelf);

		for (int i = 0; i < 4; i++) menu.modenext();
		Loop.Frame();
		Assert.Equal(1, MainMenuScript.leveltoload);

		menu.Levels();
		menu.LevelsUI.SetActive(false);
		menu.GunsBack();
		Assert.True(menu.LevelsUI.activeSelf);
		Assert.False(menu.gunsui.activeSelf);
	}

	[Fact]
	public void MenuMissions()
	{
		OpenMenu();
		// No mission is picked on opening, so the play button is hidden. Previous at that point
		// does not move the counter, so one Next still shows Mission 1.
		Assert.False(menu.LevelPLaytButton.activeSelf);
		menu.LevelCounterPrevious();
		menu.LevelCounternext();
		Loop.Frame();
		Assert.Equal("Mission 1", menu.levelname.text);
		Assert.Equal(3, MainMenuScript.leveltoload);
		Assert.True(menu.LevelPLaytButton.activeSelf);
		// The selected mission's button is tinted Color32(150, 26, 26) and returns to white when
		// another mission is chosen.
		Assert.Equal((Color)new Color32(150, 26, 26, 255), menu.buttons[0].GetComponent<Image>().color);

		menu.LevelCounternext();
		Loop.Frame();
		Assert.Equal("Mission 2", menu.levelname.text);
		// A locked mission hides play, shows its lock and keeps the earlier leveltoload (3).
		// Saving its "Level2" key unlocks it on the next frame without input, giving 4.
		Assert.False(menu.LevelPLaytButton.activeSelf);
		Assert.Equal(3, MainMenuScript.leveltoload);
		Assert.True(menu.lock2.activeSelf);
		Assert.Equal(Color.white, menu.buttons[0].GetComponent<Image>().color);

		PlayerPrefs.SetInt("Level2", 1);
		Loop.Frame();
		Assert.True(menu.LevelPLaytButton.activeSelf);
		Assert.Equal(4, MainMenuScript.leveltoload);
		Assert.False(menu.lock2.activeSelf);

		PlayerPrefs.SetInt("Level6", 1);
		menu.six();
		Loop.Frame();
		// six jumps straight to mission 6, which maps to scene 22.
		Assert.Equal(22, MainMenuScript.leveltoload);
	}

	[Fact]
	public void EveryMissionMapsToItsSceneAndTheCounterStaysWithinOneToTwenty()
	{
		for (int i = 2; i <= 20; i++) PlayerPrefs.SetInt("Level" + i, 1);
		OpenMenu();
		int[] scenes = new int[21];
		for (int mission = 1; mission <= 21; mission++)
		{
			menu.LevelCounternext();
			Loop.Frame();
			if (mission <= 20) scenes[mission] = MainMenuScript.leveltoload;
		}
		// Missions 1–5 map to scenes 3–7, 6 to 22, 7–10 to 8–11, 11 to 23, and 12–20 to 12–20;
		// index 0 is unused. The 21st Next stays at Mission 20.
		Assert.Equal(new[] { 0, 3, 4, 5, 6, 7, 22, 8, 9, 10, 11, 23, 12, 13, 14, 15, 16, 17, 18, 19, 20 }, scenes);
		Assert.Equal("Mission 20", menu.levelname.text);
		Assert.False(menu.lock20.activeSelf);
		for (int i = 0; i < 21; i++) menu.LevelCounterPrevious();
		Loop.Frame();
		Assert.Equal("Mission 1", menu.levelname.text);
	}

	[Fact]
	public void ComingBackWithNextOpensTheMissionListOnce()
	{
		// With nextbool set, the menu opens on LevelsUI. backtomode returns to MainUI, and the
		// list does not reopen on later frames.
		GuiScript.nextbool = true;
		OpenMenu();
		Assert.True(menu.LevelsUI.activeSelf);
		menu.backtomode();
		Loop.Frame();
		Assert.False(menu.LevelsUI.activeSelf);
		Assert.True(menu.MainUI.activeSelf);
	}
}
