// Stand-in for Unity's physics (UnityEngine), plain: a Rigidbody's velocity moves its object each fixed step (in
// short sub-steps, so a fast shell does not pass through a tank); colliders are boxes and spheres (unscaled); a new
// overlap sends OnCollisionEnter (with a contact point) or OnTriggerEnter, one that stays OnCollisionStay. Nothing
// pushes objects apart, and there is no gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		internal Vector3 worldCenter => transform.position + transform.rotation * center;
		/// <summary>The point of the collider nearest to p (p itself when inside).</summary>
		internal virtual Vector3 Closest(Vector3 p) => worldCenter;
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - worldCenter);
			l = new Vector3(Mathf.Clamp(l.x, -size.x / 2, size.x / 2), Mathf.Clamp(l.y, -size.y / 2, size.y / 2), Mathf.Clamp(l.z, -size.z / 2, size.z / 2));
			return worldCenter + transform.rotation * l;
		}
		/// <summary>The world-aligned box around it: centre and half sizes.</summary>
		internal Vector3 HalfBounds()
		{
			Vector3 h = Vector3.zero;
			foreach (Vector3 axis in new[] { Vector3.right * size.x, Vector3.up * size.y, Vector3.forward * size.z })
			{
				Vector3 a = transform.rotation * axis / 2;
				h += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
			}
			return h;
		}
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 d = p - worldCenter;
			return d.magnitude <= radius ? p : worldCenter + d.normalized * radius;
		}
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
		/// <summary>The longest move of a body between two contact checks.</summary>
		const float MaxMove = 0.5f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step(float dt)
		{
			var bodies = Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>().Where(rb => !rb.isKinematic).ToList();
			float far = bodies.Select(rb => rb.velocity.magnitude * dt).DefaultIfEmpty(0).Max();
			int n = Math.Max(1, (int)Math.Ceiling(far / MaxMove));
			var all = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToList();
			for (int k = 1; k <= n; k++)
			{
				foreach (var rb in bodies) if (rb && !rb.isKinematic) rb.transform.position += rb.velocity * (dt / n);
				Contacts(all.Where(c => c && c.enabled).ToList(), k == n);
			}
		}

		static void Contacts(List<Collider> all, bool stay)
		{
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = Body(a), rb = Body(b);
					if (ra == rb || !a || !b) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && (!ra || ra.isKinematic) && (!rb || rb.isKinematic)) continue;
					if (!Overlap(a, b, out Vector3 point)) continue;
					now.Add((a, b));
					bool isNew = !touching.Contains((a, b));
					if (trigger && isNew) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
					else if (!trigger && (isNew || stay))
					{
						string message = isNew ? "OnCollisionEnter" : "OnCollisionStay";
						Send(a, message, Hit(b, a, point));
						Send(b, message, Hit(a, b, point));
					}
				}
			touching = now;
		}

		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
			return null;
		}

		static bool Overlap(Collider a, Collider b, out Vector3 point)
		{
			if (a is SphereCollider || b is SphereCollider)
			{
				var s = (a as SphereCollider) ?? (SphereCollider)b;
				Collider o = s == a ? b : a;
				point = o.Closest(s.worldCenter);
				return (point - s.worldCenter).magnitude <= s.radius;
			}
			BoxCollider p = (BoxCollider)a, q = (BoxCollider)b;
			Vector3 pc = p.worldCenter, qc = q.worldCenter, ph = p.HalfBounds(), qh = q.HalfBounds();
			Vector3 lo = new Vector3(Math.Max(pc.x - ph.x, qc.x - qh.x), Math.Max(pc.y - ph.y, qc.y - qh.y), Math.Max(pc.z - ph.z, qc.z - qh.z));
			Vector3 hi = new Vector3(Math.Min(pc.x + ph.x, qc.x + qh.x), Math.Min(pc.y + ph.y, qc.y + qh.y), Math.Min(pc.z + ph.z, qc.z + qh.z));
			point = (lo + hi) / 2;
			return lo.x <= hi.x && lo.y <= hi.y && lo.z <= hi.z;
		}

		/// <summary>What the collider 'self' is told about touching 'other'.</summary>
		static Collision Hit(Collider other, Collider self, Vector3 point)
		{
			Vector3 normal = (self.worldCenter - point).normalized;
			return new Collision
			{
				gameObject = other.gameObject,
				contacts = new[] { new ContactPoint { point = point, normal = normal == Vector3.zero ? Vector3.up : normal } }
			};
		}

		/// <summary>The message goes to the scripts of the collider's object and of its body's object.</summary>
		static void Send(Collider c, string message, object arg)
		{
			var body = Body(c);
			foreach (var go in new[] { c.gameObject, body ? body.gameObject : null }.Where(g => g).Distinct())
				foreach (var mb in go.GetComponents<MonoBehaviour>()) Engine.Call(mb, message, arg);
		}
	}
}
