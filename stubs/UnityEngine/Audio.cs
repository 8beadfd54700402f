// Stand-in for Unity's AudioListener and AudioClip: the global volume is kept and a clip knows its length
// (nothing is played).
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
		[SerializeField] float m_Length = 1f;

		public float length { get { return m_Length; } }
	}
}
