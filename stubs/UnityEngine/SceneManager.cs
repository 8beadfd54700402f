// Stand-in for Unity's SceneManagement: SceneManager and Scene over the same scene table as Application.LoadLevel.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Application.loadedLevel, name = Application.loadedLevelName };
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			PlayerLoop.QueueLoad(sceneBuildIndex);
		}
	}
}
