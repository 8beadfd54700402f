// Stand-in for Unity's Collider family (Box, Sphere, Capsule, Mesh): world shape from the transform, used by Physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		// Every collider made (by AddComponent, a prefab or Instantiate), for Physics; destroyed ones drop out.
		static readonly List<Collider> all = new List<Collider>();

		[SerializeField] bool m_Enabled = true;
		[SerializeField] bool m_IsTrigger;

		public Collider()
		{
			all.Add(this);
		}

		internal static List<Collider> LiveColliders(int layerMask)
		{
			all.RemoveAll(c => c.destroyed);
			return all.FindAll(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Live);
		}

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		// Unity attaches a collider to the Rigidbody on its object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get { return gameObject != null ? gameObject.GetComponentInParent<Rigidbody>() : null; }
		}

		// Center and size in the collider's local space; the world shape is that box under position/rotation/lossyScale.
		internal virtual void LocalBox(out Vector3 center, out Vector3 size)
		{
			center = Vector3.zero;
			size = Vector3.one;
		}

		internal bool Live
		{
			get { return m_Enabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; }
		}

		// The world box around the shape: the local box turned and scaled by the transform.
		public Bounds bounds
		{
			get
			{
				Vector3 c, s;
				LocalBox(out c, out s);
				Transform t = transform;
				Quaternion r = t.rotation;
				Vector3 e = Vector3.Scale(s * 0.5f, t.lossyScale);
				Vector3 ax = r * new Vector3(e.x, 0f, 0f), ay = r * new Vector3(0f, e.y, 0f), az = r * new Vector3(0f, 0f, e.z);
				Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(t.TransformPoint(c), ext * 2f);
			}
		}

		internal static float MaxScale(Transform t)
		{
			Vector3 ls = t.lossyScale;
			return Math.Max(Math.Abs(ls.x), Math.Max(Math.Abs(ls.y), Math.Abs(ls.z)));
		}

		// Quick test: can the ray, within maxDistance, come within radius of the point?
		static bool NearRay(Ray ray, float maxDistance, Vector3 center, float radius)
		{
			Vector3 oc = center - ray.origin;
			float along = Math.Min(Math.Max(Vector3.Dot(oc, ray.direction), 0f), maxDistance);
			return (oc - ray.direction * along).sqrMagnitude <= radius * radius;
		}

		// Ray against the local box (exact for boxes, the box around the shape for the others).
		internal virtual bool RayHit(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 c, s;
			LocalBox(out c, out s);
			Transform t = transform;
			if (!NearRay(ray, maxDistance, t.TransformPoint(c), (s * 0.5f).magnitude * MaxScale(t)))
				return false;
			Vector3 lo = t.InverseTransformPoint(ray.origin);
			Vector3 ld = t.InverseTransformPoint(ray.origin + ray.direction) - lo;
			float scale = ld.magnitude;
			if (scale < 1E-08f)
				return false;
			Bounds box = new Bounds(c, s);
			float d;
			// As in Unity, a ray that starts inside a collider does not hit it.
			if (box.Contains(lo) || !box.IntersectRay(new Ray(lo, ld), out d))
				return false;
			Vector3 lp = lo + ld.normalized * d;
			float dist = d / scale;
			if (dist > maxDistance)
				return false;
			Vector3 rel = lp - c, e = s * 0.5f, n = Vector3.zero;
			float best = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float gap = Math.Abs(Math.Abs(rel[i]) - e[i]);
				if (gap < best)
				{
					best = gap;
					n = Vector3.zero;
					n[i] = rel[i] >= 0f ? 1f : -1f;
				}
			}
			hit.m_Collider = this;
			hit.point = ray.origin + ray.direction * dist;
			hit.normal = (t.rotation * n).normalized;
			hit.distance = dist;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField] Vector3 m_Center = Vector3.zero;
		[SerializeField] Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = m_Center;
			s = m_Size;
		}
	}

	public class SphereCollider : Collider
	{
		[SerializeField] Vector3 m_Center = Vector3.zero;
		[SerializeField] float m_Radius = 0.5f;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }

		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = m_Center;
			s = Vector3.one * (m_Radius * 2f);
		}

		internal override bool RayHit(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float r = m_Radius * MaxScale(transform);
			Vector3 wc = transform.TransformPoint(m_Center);
			Vector3 oc = ray.origin - wc;
			float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r;
			float disc = b * b - cc;
			if (disc < 0f)
				return false;
			float dist = -b - (float)Math.Sqrt(disc);
			if (cc <= 0f || dist < 0f || dist > maxDistance)
				return false;
			hit.m_Collider = this;
			hit.point = ray.GetPoint(dist);
			hit.normal = (hit.point - wc).normalized;
			hit.distance = dist;
			return true;
		}
	}

	public class CapsuleCollider : Collider
	{
		[SerializeField] Vector3 m_Center = Vector3.zero;
		[SerializeField] float m_Radius = 0.5f;
		[SerializeField] float m_Height = 2f;
		[SerializeField] int m_Direction = 1;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }

		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = m_Center;
			s = Vector3.one * (m_Radius * 2f);
			s[m_Direction] = Math.Max(m_Height, m_Radius * 2f);
		}
	}

	// No mesh data here: a unit box under the transform stands for the mesh.
	public class MeshCollider : Collider
	{
	}
}
