// Stand-in for Unity's LayoutGroup and GridLayoutGroup: places the active children in cells (row by row from the
// upper left) each frame, as uGUI's layout rebuild does.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class LayoutGroup : UIBehaviour
	{
		[SerializeField] protected RectOffset m_Padding = new RectOffset();

		public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }

		protected RectTransform rectTransform { get { return transform as RectTransform; } }

		protected List<RectTransform> rectChildren
		{
			get
			{
				List<RectTransform> list = new List<RectTransform>();
				for (int i = 0; i < transform.childCount; i++)
				{
					RectTransform rt = transform.GetChild(i) as RectTransform;
					if (rt != null && rt.gameObject.activeInHierarchy)
						list.Add(rt);
				}
				return list;
			}
		}

		public abstract void SetLayoutHorizontal();
		public abstract void SetLayoutVertical();

		internal override void EngineUpdate()
		{
			SetLayoutHorizontal();
			SetLayoutVertical();
		}
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint
		{
			Flexible,
			FixedColumnCount,
			FixedRowCount
		}

		[SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);
		[SerializeField] Vector2 m_Spacing = Vector2.zero;
		[SerializeField] Constraint m_Constraint;
		[SerializeField] int m_ConstraintCount = 2;

		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
		public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
		public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
		public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }

		int Columns(int count)
		{
			if (m_Constraint == Constraint.FixedColumnCount)
				return m_ConstraintCount;
			if (m_Constraint == Constraint.FixedRowCount)
				return Mathf.Max(1, Mathf.CeilToInt(count / (float)m_ConstraintCount));
			float width = rectTransform.rect.width - m_Padding.horizontal + m_Spacing.x;
			return Mathf.Max(1, Mathf.FloorToInt(width / (m_CellSize.x + m_Spacing.x) + 0.001f));
		}

		void Place(int axis)
		{
			List<RectTransform> children = rectChildren;
			if (children.Count == 0)
				return;
			int cols = Columns(children.Count);
			Rect r = rectTransform.rect;
			for (int i = 0; i < children.Count; i++)
			{
				RectTransform c = children[i];
				c.anchorMin = new Vector2(0f, 1f);
				c.anchorMax = new Vector2(0f, 1f);
				c.sizeDelta = m_CellSize;
				Vector3 lp = c.localPosition;
				Vector2 pv = c.pivot;
				if (axis == 0)
					lp.x = r.xMin + m_Padding.left + (i % cols) * (m_CellSize.x + m_Spacing.x) + pv.x * m_CellSize.x;
				else
					lp.y = r.yMax - m_Padding.top - (i / cols) * (m_CellSize.y + m_Spacing.y) - (1f - pv.y) * m_CellSize.y;
				c.localPosition = lp;
			}
		}

		public override void SetLayoutHorizontal() { Place(0); }
		public override void SetLayoutVertical() { Place(1); }
	}
}
