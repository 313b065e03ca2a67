// Stand-in for Unity's engine, not Unity itself: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game's scripts call. StandIn.Loop runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Unity's null rule: a destroyed object equals null and is false as a bool
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => original.Clone(position, rotation);

		// Gone at the end of the frame
		public static void Destroy(Object obj) => Loop.Destroy(obj);

		internal Object Copy() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string can be stored as a tag in this stub. Unity throws when a tag that is not
		/// defined in the project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Loop.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && !prefab;

		/// <summary>
		/// Deactivating an object notifies none of its scripts in this stub, whereas Unity calls
		/// OnDisable on its active scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wasActive = active;
			active = value;
			if (value && !wasActive)
			{
				foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				{
					if (b.enabled) Loop.Enabled(b);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b && active) Loop.Enabled(b);
			return c;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		// Active objects only
		public static GameObject FindGameObjectWithTag(string tag) => Loop.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

		// Copies every component; references to the original or its components point at the copy
		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer, active = active };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.Copy();
				clone.gameObject = copy;
				if (clone is Behaviour b) b.started = false;
				copy.components.Add(clone);
			}
			foreach (Component clone in copy.components)
			{
				for (Type t = clone.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(clone);
						if (ReferenceEquals(value, this)) f.SetValue(clone, copy);
						else if (value is Component owned && ReferenceEquals(owned.gameObject, this)) f.SetValue(clone, copy.components[components.IndexOf(owned)]);
					}
				}
			}
			if (active)
			{
				foreach (Behaviour b in copy.components.OfType<Behaviour>().Where(b => b.enabled)) Loop.Enabled(b);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool started;

		public bool enabled
		{
			get => on;
			// Turning enabled off likewise calls nothing here, where Unity would call OnDisable.
			set
			{
				bool wasOn = on;
				on = value;
				if (value && !wasOn && gameObject.activeSelf) Loop.Enabled(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Loop.Schedule(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Loop.Schedule(this, methodName, time, repeatRate);
		public Coroutine StartCoroutine(IEnumerator routine) => Loop.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// No parents: local and world values are the same
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localPosition { get => position; set => position = value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(MathF.Cos(x) * MathF.Sin(y), -MathF.Sin(x), MathF.Cos(x) * MathF.Cos(y));
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);

		public void LookAt(Transform target)
		{
			Vector3 to = (target.position - position).normalized;
			eulerAngles = new Vector3(-MathF.Asin(to.y) * Mathf.Rad2Deg, MathF.Atan2(to.x, to.z) * Mathf.Rad2Deg, 0f);
		}
	}
}
