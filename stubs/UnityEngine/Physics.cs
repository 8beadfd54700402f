// Stand-in for Unity's Physics: raycasts against collider shapes, and each fixed step the trigger/collision messages
// from overlapping collider bounds. As in Unity, a pair reports only when one of its colliders has a Rigidbody
// (on its object or a parent; the game's player carries one), a solid (non-trigger) pair only when one of the
// bodies is not kinematic, and messages go to both colliders' objects and their Rigidbody objects.
// No layer collision matrix: every layer meets every layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;

		static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

		class Contact
		{
			public Collider a, b;
			public bool trigger;
			public int step;
		}

		static int stepNo;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (RaycastHit h in Cast(new Ray(origin, direction), maxDistance, layerMask))
				if (!found || h.distance < hitInfo.distance)
				{
					hitInfo = h;
					found = true;
				}
			return found;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(new Ray(origin, direction), maxDistance, layerMask).ToArray();
		}

		static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			if (ray.direction == Vector3.zero)
				return hits;
			foreach (Collider c in Collider.LiveColliders(layerMask))
			{
				RaycastHit h;
				if (c.RayHit(ray, maxDistance, out h))
					hits.Add(h);
			}
			return hits;
		}

		// Called by the player loop after each FixedUpdate pass.
		internal static void EngineFixedStep()
		{
			stepNo++;
			foreach (Rigidbody rb in Engine.AllComponents<Rigidbody>())
				if (!rb.destroyed && rb.gameObject.activeInHierarchy)
					rb.Step(Time.fixedDeltaTime);

			List<Collider> cols = Collider.LiveColliders(-1);
			int n = cols.Count;
			Bounds[] bb = new Bounds[n];
			Rigidbody[] rbs = new Rigidbody[n];
			for (int i = 0; i < n; i++)
				rbs[i] = cols[i].attachedRigidbody;
			for (int i = 0; i < n; i++)
				bb[i] = cols[i].bounds;

			// Only pairs with a body can report: each collider on a body against every other collider.
			List<Contact> entered = new List<Contact>();
			List<Contact> stayed = new List<Contact>();
			for (int i = 0; i < n; i++)
			{
				if (rbs[i] == null)
					continue;
				for (int j = 0; j < n; j++)
				{
					if (j == i || (rbs[j] != null && j < i))
						continue;
					Collider a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject || rbs[i] == rbs[j] || !bb[i].Intersects(bb[j]))
						continue;
					// Solid contacts need a non-kinematic body; triggers any body.
					if (!a.isTrigger && !b.isTrigger && rbs[i].isKinematic && (rbs[j] == null || rbs[j].isKinematic))
						continue;
					if (a.GetInstanceID() > b.GetInstanceID())
					{
						Collider t = a;
						a = b;
						b = t;
					}
					long key = ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();
					Contact ct;
					if (contacts.TryGetValue(key, out ct))
						stayed.Add(ct);
					else
					{
						ct = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
						contacts[key] = ct;
						entered.Add(ct);
					}
					ct.step = stepNo;
				}
			}

			List<Contact> exited = new List<Contact>();
			List<long> gone = new List<long>();
			foreach (KeyValuePair<long, Contact> kv in contacts)
				if (kv.Value.step != stepNo)
				{
					gone.Add(kv.Key);
					// Unity reports no exit for a collider that was disabled or destroyed.
					if (kv.Value.a.Live && kv.Value.b.Live)
						exited.Add(kv.Value);
				}
			foreach (long k in gone)
				contacts.Remove(k);

			foreach (Contact c in entered)
				Report(c, c.trigger ? "OnTriggerEnter" : "OnCollisionEnter");
			foreach (Contact c in stayed)
				Report(c, c.trigger ? "OnTriggerStay" : "OnCollisionStay");
			foreach (Contact c in exited)
				Report(c, c.trigger ? "OnTriggerExit" : "OnCollisionExit");
		}

		static void Report(Contact c, string message)
		{
			if (c.trigger)
			{
				Send(c.a, message, c.b);
				Send(c.b, message, c.a);
			}
			else
			{
				Send(c.a, message, MakeCollision(c.a, c.b));
				Send(c.b, message, MakeCollision(c.b, c.a));
			}
		}

		static void Send(Collider self, string message, object arg)
		{
			if (!self.Live)
				return;
			GameObject go = self.gameObject;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != go && rb.gameObject.activeInHierarchy)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		static Collision MakeCollision(Collider self, Collider other)
		{
			Bounds bs = self.bounds, bo = other.bounds;
			Vector3 p = bo.ClosestPoint(bs.center);
			Vector3 nrm = (bs.center - p).normalized;
			if (nrm == Vector3.zero)
				nrm = Vector3.up;
			Collision col = new Collision();
			col.m_Collider = other;
			col.m_Contacts = new ContactPoint[] { new ContactPoint { m_Point = p, m_Normal = nrm, m_This = self, m_Other = other } };
			return col;
		}
	}
}
