// Stand-in for Unity's CanvasGroup, CanvasRenderer and RectOffset: UI state kept (alpha, interactable, raycast
// blocking; the renderer's alpha); nothing is drawn.
namespace UnityEngine
{
	public sealed class CanvasGroup : Component
	{
		[SerializeField] float m_Alpha = 1f;
		[SerializeField] bool m_Interactable = true;
		[SerializeField] bool m_BlocksRaycasts = true;
		[SerializeField] bool m_IgnoreParentGroups;

		public float alpha { get { return m_Alpha; } set { m_Alpha = value; } }
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }

		// Unity's rule for controls under groups: every group up to one that ignores its parents must allow them.
		internal static bool Allows(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
				{
					if (!g.m_Interactable)
						return false;
					if (g.m_IgnoreParentGroups)
						return true;
				}
			return true;
		}
	}

	public sealed class CanvasRenderer : Component
	{
		Color color = Color.white;

		public void SetAlpha(float alpha) { color.a = alpha; }
		public float GetAlpha() { return color.a; }
	}

	[System.Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }

		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }
	}
}
