// Stand-in for the Android activity that hosts the game (its ads, rewarded video and quit), not
// rebuilt: it shows nothing and grants nothing, it logs each call and records the method's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// The names of the methods the activity was asked to run, in order
		public static readonly List<string> calls = new List<string>();

		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Android activity: " + methodName);
			calls.Add(methodName);
		}

		public void Dispose()
		{
		}
	}

	public sealed class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
