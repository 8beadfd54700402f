// Stand-in for Unity's Texture, Texture2D, Sprite and Font: assets that keep their size and name; nothing is drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		[SerializeField] internal int m_Width = 100;
		[SerializeField] internal int m_Height = 100;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
		[SerializeField] Rect m_Rect = new Rect(0f, 0f, 100f, 100f);

		public Rect rect { get { return m_Rect; } }
	}

	public class Font : Object
	{
	}
}
