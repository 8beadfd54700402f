// Stand-in for Unity's Renderer family (Mesh, SkinnedMesh, Sprite): enabled, materials (instanced on first
// .material/.materials read, as Unity does), bounds from the transform, shadow flags.
namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material[] m_Materials = new Material[0];
		[SerializeField] bool m_CastShadows = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool castShadows { get { return m_CastShadows; } set { m_CastShadows = value; } }

		// .material/.materials give this renderer's own copies: a material another renderer (or none) owns is copied
		// on the first read; one assigned through .material(s) is taken as this renderer's when nobody owns it yet.
		void Instance()
		{
			for (int i = 0; i < m_Materials.Length; i++)
				if (m_Materials[i] != null && m_Materials[i].owner != this)
				{
					Material m = new Material(m_Materials[i]);
					m.name = m_Materials[i].name + " (Instance)";
					m.owner = this;
					m_Materials[i] = m;
				}
		}

		void Claim()
		{
			foreach (Material m in m_Materials)
				if (m != null && m.owner == null)
					m.owner = this;
		}

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0)
					m_Materials = new Material[1];
				m_Materials[0] = value;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); }
		}

		public Material material
		{
			get
			{
				Instance();
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				Claim();
			}
		}

		public Material[] materials
		{
			get
			{
				Instance();
				return (Material[])m_Materials.Clone();
			}
			set
			{
				sharedMaterials = value;
				Claim();
			}
		}

		// A unit box under the transform stands for the mesh.
		public Bounds bounds
		{
			get
			{
				Transform t = transform;
				Bounds b = new Bounds(t.position, Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(t.TransformPoint(new Vector3((i & 1) != 0 ? 0.5f : -0.5f, (i & 2) != 0 ? 0.5f : -0.5f, (i & 4) != 0 ? 0.5f : -0.5f)));
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		[SerializeField] Sprite m_Sprite;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
	}
}
