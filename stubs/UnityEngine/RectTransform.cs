// Stand-in for Unity's RectTransform: a Transform with anchors, pivot and size inside the parent's rect.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		Vector2 m_SizeDelta = new Vector2(100f, 100f);

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set { Keep(() => m_AnchorMin = value); }
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set { Keep(() => m_AnchorMax = value); }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
			set { Keep(() => m_Pivot = value); }
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}

		// Changing anchors keeps anchoredPosition, as in Unity.
		void Keep(System.Action change)
		{
			Vector2 a = anchoredPosition;
			change();
			anchoredPosition = a;
		}

		Rect ParentRect
		{
			get
			{
				RectTransform p = parentTrans as RectTransform;
				return p == null ? new Rect(0f, 0f, 0f, 0f) : p.rect;
			}
		}

		Vector2 AnchorReference
		{
			get
			{
				Rect pr = ParentRect;
				Vector2 a = new Vector2(Mathf.Lerp(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x), Mathf.Lerp(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
				return new Vector2(pr.x + a.x * pr.width, pr.y + a.y * pr.height);
			}
		}

		public Vector2 anchoredPosition
		{
			get
			{
				Vector2 r = AnchorReference;
				return new Vector2(localPos.x - r.x, localPos.y - r.y);
			}
			set
			{
				Vector2 r = AnchorReference;
				localPos = new Vector3(r.x + value.x, r.y + value.y, localPos.z);
			}
		}

		public Rect rect
		{
			get
			{
				Rect pr = ParentRect;
				float w = pr.width * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
				float h = pr.height * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMin;
				m_SizeDelta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 offset = value - offsetMax;
				m_SizeDelta += offset;
				anchoredPosition += Vector2.Scale(offset, m_Pivot);
			}
		}
	}
}
