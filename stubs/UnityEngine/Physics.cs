// Stand-in for Unity's physics (UnityEngine), plain: a Rigidbody's velocity moves its object each fixed step.
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1, drag, angularDrag = 0.05f;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Transform transform => gameObject.transform;
	}

	public static class Physics
	{
		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>())
				if (!rb.isKinematic) rb.transform.position += rb.velocity * dt;
		}
	}
}
