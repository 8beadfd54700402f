// Stand-in for Unity's Camera: keeps its settings and converts viewport points with a plain perspective projection
// over the Screen's aspect; Camera.main is the first enabled camera tagged "MainCamera".
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.AllComponents<Camera>())
					if (c.isActiveAndEnabled && c.CompareTag("MainCamera"))
						return c;
				return null;
			}
		}

		public float aspect { get { return Screen.width / (float)Math.Max(1, Screen.height); } }

		float HalfHeight(float z) { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0f)
				return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(local.x / (h * aspect) * 0.5f + 0.5f, local.y / h * 0.5f + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
			return transform.position + transform.rotation * local;
		}
	}
}
