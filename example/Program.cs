// Plays Mission 1 (scene 3) in the stand-in loop: builds the scene's objects with the game's real
// scripts, aims at the fleeing target and fires until it falls, then prints what the scripts did.
using System;
using StandIn;
using TouchControlsKit;
using UnityEngine;

static class Program
{
	static void Main()
	{
		// Turns off the engine log so the console shows only the lines this program writes.
		Debug.unityLogger.logEnabled = false;
		Loop.Reset(3);

		GameObject player = new GameObject("Player") { tag = "Player" };
		Gun gun = player.AddComponent<Gun>();

		GameObject destination = new GameObject("Destination");
		destination.transform.position = new Vector3(30f, 0f, 60f);
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(-10f, 0f, 60f);
		BezierMover path = target.AddComponent<BezierMover>();
		// The path runs from the target's own start at x -10 to the destination at x 30, which is
		// 40 units across at z 60.
		path.points = new[] { target.transform, destination.transform };
		path.speed = 1.5f;
		DamageManager health = target.AddComponent<DamageManager>();
		target.AddComponent<SphereCollider>().radius = 1f;

		GameObject touchpad = new GameObject("Touchpad");
		touchpad.AddComponent<TouchpadBase>();
		General general = new GameObject("General").AddComponent<General>();
		general.Touchpad = touchpad;
		general.GunScript = player;
		general.Enemy = target;
		GuiScript gui = new GameObject("GuiScript").AddComponent<GuiScript>();
		gui.Gunn = player;
		gui.generalScript = general.gameObject;
		LevelTimer timer = new GameObject("LevelTimer").AddComponent<LevelTimer>();
		Level1 level = new GameObject("Level1").AddComponent<Level1>();
		level.target = target;
		level.destination = destination;
		Loop.Blank(general, gui, timer, level);
		// The scene holds the result screens hidden
		gui.CompleteUI.SetActive(false);
		gui.FailUI.SetActive(false);

		// A second of play lets the scripts start and lets General write its distance text before
		// the text is read.
		Loop.Run(1f);
		Console.WriteLine($"Mission 1 (scene {Application.loadedLevel}): the target is {general.DistanceToTarget.text} away and walking");
		// The target keeps moving, so each pass re-aims at its current position and fires once. It
		// then waits until the target is inactive or half a second has passed.
		while (target.activeSelf)
		{
			gun.transform.LookAt(target.transform);
			gun.Fire();
			Console.WriteLine($"{Time.time,5:F2} s  shot: target hp {health.hp}");
			Loop.RunUntil(() => !target.activeSelf, 0.5f);
		}
		Console.WriteLine($"{Time.time,5:F2} s  the target is down, score {General.score}");

		// These flags make each milestone print once, although the checks run every frame.
		bool unlocked = false, saved = false, shown = false;
		// The wait ends when the game pauses with a time scale of 0. Thirty seconds of game time
		// cap it if the pause never comes.
		while (Time.timeScale > 0f && Time.time < 30f)
		{
			Loop.Frame();
			if (!unlocked && PlayerPrefs.GetInt("Level2") == 1)
			{
				unlocked = true;
				Console.WriteLine($"{Time.time,5:F2} s  mission completed: \"Level2\" unlocked");
			}
			// A positive totalcash is taken as the sign that the timer has worked out and saved
			// the reward.
			if (!saved && LevelTimer.totalcash > 0)
			{
				saved = true;
				Console.WriteLine($"{Time.time,5:F2} s  time bonus {LevelTimer.bonus}, reward {LevelTimer.totalcash}, saved cash {PlayerPrefs.GetInt("cash")}");
			}
			if (!shown && gui.CompleteUI.activeSelf)
			{
				shown = true;
				Console.WriteLine($"{Time.time,5:F2} s  complete screen shown");
			}
		}
		Console.WriteLine($"{Time.time,5:F2} s  reward counted up to {timer.totalreward.text}, game paused");

		// Next is pressed while the game is paused. One frame then lets its effects settle before
		// they are printed.
		gui.NextButton();
		Loop.Frame();
		Console.WriteLine($"Next pressed: the game asks for scene {Application.loadedLevel}, the host activity got {string.Join(", ", AndroidJavaObject.calls)}");
	}
}
