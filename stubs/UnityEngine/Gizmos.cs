// Stand-in for Unity's Gizmos, GUILayout and GUIStyle: editor/debug drawing, which the stand-in does not show;
// the colour is kept.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class GUILayout
	{
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void Label(string text) { }
	}

	public class GUIStyle
	{
	}
}
