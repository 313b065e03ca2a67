// Stand-in for Unity's engine, not Unity itself: the built-in components the game's scripts read,
// sphere colliders with a ray test (no other physics), and a NavMeshAgent that walks straight to its
// destination. Nothing is drawn or played.
using StandIn;

namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		string clip;

		public bool Play(string animation)
		{
			clip = animation;
			return true;
		}

		public bool IsPlaying(string animation) => clip == animation;
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public sealed class Rigidbody : Component
	{
		public bool useGravity = true;
		public float mass = 1f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal Vector3 Centre => transform.position + center;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		// The nearest sphere the ray enters; one that holds the origin is not hit, nor one on the
		// Ignore Raycast layer (2), which Unity's default layer mask leaves out
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			foreach (SphereCollider sphere in Loop.Colliders())
			{
				Vector3 to = sphere.Centre - origin;
				float along = Vector3.Dot(to, dir);
				float gap = sphere.radius * sphere.radius - (Vector3.Dot(to, to) - along * along);
				if (sphere.gameObject.layer == 2 || to.magnitude <= sphere.radius || gap < 0f) continue;
				float distance = along - System.MathF.Sqrt(gap);
				if (distance < 0f || distance > maxDistance || (hitInfo.collider != null && distance >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { collider = sphere, distance = distance, point = origin + dir * distance };
			}
			return hitInfo.collider != null;
		}
	}
}

namespace UnityEngine.AI
{
	public sealed class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination { get; set; }
		bool moving;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			moving = true;
			return true;
		}

		// Switched off and on again, the agent has lost its path and stands until SetDestination
		void OnEnable() => moving = false;

		void Update()
		{
			if (moving) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
