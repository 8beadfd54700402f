// Stand-in for Unity's Material and Shader: properties kept by name; Shader.Find answers a shader of that name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static int globalMaximumLOD = int.MaxValue;

		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s))
			{
				s = new Shader();
				s.name = name;
				shaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		[SerializeField] Shader m_Shader;
		[NonSerialized] internal Renderer owner;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader)
		{
			m_Shader = shader;
			name = "";
		}

		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			name = source.name;
			foreach (KeyValuePair<string, Color> kv in source.colors) colors[kv.Key] = kv.Value;
			foreach (KeyValuePair<string, float> kv in source.floats) floats[kv.Key] = kv.Value;
			foreach (KeyValuePair<string, Vector2> kv in source.offsets) offsets[kv.Key] = kv.Value;
		}

		internal Material() : this((Shader)null)
		{
		}

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		// A property exists once something set it (the shader's own property list is not known here).
		public bool HasProperty(string propertyName)
		{
			return colors.ContainsKey(propertyName) || floats.ContainsKey(propertyName) || offsets.ContainsKey(propertyName);
		}

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; floats.TryGetValue(propertyName, out f); return f; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; offsets.TryGetValue(propertyName, out v); return v; }
	}
}
