// Stand-in for Unity's engine, not Unity itself: time, random numbers, the log, saved preferences,
// the application and its scenes, the screen and the audio listener. Scenes are not written: loading
// one only changes the active index and ends the current objects (see StandIn.Loop).
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime => Loop.frame * timeScale;
		public static float time => Loop.time;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The maximum is excluded
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 point;
				do point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (point.magnitude > 1f);
				return point;
			}
		}
	}

	public sealed class Logger
	{
		public bool logEnabled = true;
	}

	public static class Debug
	{
		public static readonly Logger unityLogger = new Logger();

		public static void Log(object message)
		{
			if (unityLogger.logEnabled) Console.WriteLine(message);
		}
	}

	// Kept for the process
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel => Loop.scene;
		public static void LoadLevel(int index) => Loop.Load(index);

		// There is no process of the game's own to close
		public static void Quit() => Debug.Log("Application.Quit");
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { buildIndex = Loop.scene };
	}
}
