// Stand-in for the part of Unity's engine that plays the game, not Unity itself: it runs frames
// (Start, FixedUpdate, Update, due Invokes and coroutines, trigger contacts, then Destroys and scene
// loads), resets the world between runs, and gives scene objects that are not written a blank
// placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Loop
	{
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static float frame;
		internal static float time;
		internal static int scene;

		static int frameCount;
		static bool loading;
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		sealed class Timer
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public IEnumerator routine;
			public float due;
			public float rate;
			public int frame;
		}

		// An empty world on the given scene: no objects, timers or saved preferences, time running
		public static void Reset(int sceneIndex = 0)
		{
			EndScene();
			doomed.Clear();
			PlayerPrefs.DeleteAll();
			AndroidJavaObject.calls.Clear();
			Time.timeScale = 1f;
			time = 0f;
			frame = 0f;
			loading = false;
			scene = sceneIndex;
		}

		// Runs frames of the given length for the given time, unscaled
		public static void Run(float seconds, float frameSeconds = 1f / 60f)
		{
			for (float t = 0f; t < seconds - frameSeconds / 2f; t += frameSeconds) Frame(frameSeconds);
		}

		// Runs frames until done holds or maxSeconds have passed; tells whether done held
		public static bool RunUntil(Func<bool> done, float maxSeconds, float frameSeconds = 1f / 60f)
		{
			for (float t = 0f; t < maxSeconds; t += frameSeconds)
			{
				if (done()) return true;
				Frame(frameSeconds);
			}
			return done();
		}

		public static void Frame(float seconds = 1f / 60f)
		{
			frame = seconds;
			time += seconds * Time.timeScale;
			frameCount++;
			List<Behaviour> all = objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in all)
			{
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			if (Time.timeScale > 0f)
			{
				foreach (Behaviour b in all) if (b.started && Live(b)) Call(b, "FixedUpdate");
			}
			foreach (Behaviour b in all) if (b.started && Live(b)) Call(b, "Update");
			RunTimers();
			Triggers();
			foreach (Object o in doomed) End(o);
			doomed.Clear();
			if (loading)
			{
				EndScene();
				loading = false;
			}
		}

		// Ends every object of the scene with its timers and contacts
		static void EndScene()
		{
			foreach (GameObject o in objects.ToList()) End(o);
			timers.Clear();
			touching.Clear();
		}

		// Adds a blank object to each unassigned public GameObject, Text, Image or Button field
		public static void Blank(params MonoBehaviour[] behaviours)
		{
			foreach (MonoBehaviour b in behaviours)
			{
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (f.GetValue(b) != null) continue;
					if (f.FieldType == typeof(GameObject)) f.SetValue(b, BlankObject(f.Name));
					else if (f.FieldType == typeof(Text) || f.FieldType == typeof(Button)) f.SetValue(b, BlankObject(f.Name).AddComponent(f.FieldType));
					else if (f.FieldType == typeof(Image)) f.SetValue(b, BlankObject(f.Name).GetComponent<Image>());
				}
			}
		}

		// Takes an object out of the scene, to be cloned by Instantiate as a prefab is
		public static GameObject Prefab(GameObject original)
		{
			original.prefab = true;
			objects.Remove(original);
			return original;
		}

		static GameObject BlankObject(string name)
		{
			GameObject blank = new GameObject(name);
			blank.AddComponent<AudioSource>();
			blank.AddComponent<Animation>();
			blank.AddComponent<Image>();
			blank.AddComponent<Scrollbar>();
			blank.AddComponent<ScrollRect>();
			return blank;
		}

		static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		// Unity calls these messages by name, private or public
		static void Call(Behaviour b, string name, Collider other = null)
		{
			(Type, string) key = (b.GetType(), name);
			if (!messages.TryGetValue(key, out MethodInfo m))
			{
				messages[key] = m = b.GetType().GetMethod(name, Methods, null, other == null ? Type.EmptyTypes : new[] { typeof(Collider) }, null);
			}
			m?.Invoke(b, other == null ? null : new object[] { other });
		}

		internal static void Enabled(Behaviour b) => Call(b, "OnEnable");

		internal static void Destroy(Object obj) => doomed.Add(obj);

		internal static void Load(int index)
		{
			scene = index;
			loading = true;
		}

		static void End(Object o)
		{
			o.destroyed = true;
			if (o is GameObject go)
			{
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
		}

		internal static IEnumerable<SphereCollider> Colliders() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<SphereCollider>().Where(c => c.enabled && !c.destroyed).ToList();

		internal static void Schedule(MonoBehaviour owner, string methodName, float delay, float rate)
		{
			MethodInfo method = owner.GetType().GetMethod(methodName, Methods, null, Type.EmptyTypes, null);
			if (method == null) throw new MissingMethodException(owner.GetType().Name, methodName);
			timers.Add(new Timer { owner = owner, method = method, due = time + delay, rate = rate });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Timer t = new Timer { owner = owner, routine = routine };
			if (Step(t)) timers.Add(t);
			return new Coroutine();
		}

		// Moves a coroutine on to its next yield; false once it has ended
		static bool Step(Timer t)
		{
			if (!t.routine.MoveNext()) return false;
			t.due = time + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
			t.frame = frameCount;
			return true;
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.ToList())
			{
				if (t.owner.destroyed || (t.routine != null && !t.owner.gameObject.activeInHierarchy))
				{
					timers.Remove(t);
					continue;
				}
				if (t.routine != null)
				{
					if (t.frame < frameCount && t.due <= time && !Step(t)) timers.Remove(t);
					continue;
				}
				while (t.due <= time && timers.Contains(t))
				{
					if (t.rate < 0f) timers.Remove(t);
					else t.due += t.rate;
					t.method.Invoke(t.owner, null);
				}
			}
		}

		// OnTriggerEnter on both objects when two spheres start to overlap and one is a trigger
		static void Triggers()
		{
			List<SphereCollider> all = Colliders().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					SphereCollider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || Vector3.Distance(a.Centre, b.Centre) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || !(a.isTrigger || b.isTrigger)) continue;
					Touch(a.gameObject, b);
					Touch(b.gameObject, a);
				}
			}
			touching = now;
		}

		static void Touch(GameObject go, Collider other)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.destroyed && go.activeInHierarchy) Call(b, "OnTriggerEnter", other);
			}
		}
	}
}
