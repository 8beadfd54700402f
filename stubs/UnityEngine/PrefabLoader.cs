// Stand-in for Unity's prefab assets: builds a template GameObject tree from a "<path>.prefab.json" file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class PrefabLoader
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Pending
		{
			internal Component comp;
			internal JsonElement fields;
			internal bool hasFields;
		}

		internal static GameObject Load(string file)
		{
			JsonDocument doc;
			try
			{
				doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
			}
			catch (JsonException e)
			{
				Debug.LogError("Prefab " + file + ": " + e.Message);
				return null;
			}
			List<Pending> pending = new List<Pending>();
			GameObject root = Build(doc.RootElement, null, pending);
			foreach (Pending p in pending)
				if (p.hasFields)
					foreach (JsonProperty f in p.fields.EnumerateObject())
						SetMember(p.comp, f.Name, f.Value, root);
			foreach (Pending p in pending)
				FillMissing(p.comp, p.hasFields ? p.fields : default(JsonElement), p.hasFields, new List<Type> { p.comp.GetType() });
			return root;
		}

		static string Str(JsonElement node, string key, string def)
		{
			JsonElement v;
			return node.TryGetProperty(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : def;
		}

		static GameObject Build(JsonElement node, GameObject parent, List<Pending> pending)
		{
			GameObject g = new GameObject(Str(node, "name", "GameObject"), false);
			if (parent != null)
			{
				g.transform.parentTrans = parent.transform;
				parent.transform.children.Add(g.transform);
				if (parent.transform is RectTransform)
					g.MakeRect();
			}
			JsonElement v;
			if (node.TryGetProperty("active", out v))
				g.selfActive = v.GetBoolean();
			g.tag = Str(node, "tag", "Untagged");
			if (node.TryGetProperty("layer", out v))
				g.layer = v.ValueKind == JsonValueKind.Number ? v.GetInt32() : LayerMask.NameToLayer(v.GetString());
			if (node.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
				{
					string typeName = Str(c, "type", null);
					Type t = typeName == null ? null : TypeFinder.Find(typeName);
					if (t == null || !typeof(Component).IsAssignableFrom(t))
					{
						Debug.LogError("Prefab " + g.name + ": unknown component type " + typeName);
						continue;
					}
					Component comp = g.AddRaw(t);
					if (comp == null)
						continue;
					Pending p = new Pending { comp = comp };
					JsonElement en;
					if (c.TryGetProperty("enabled", out en) && comp is Behaviour)
						((Behaviour)comp).enabled = en.GetBoolean();
					if (c.TryGetProperty("fields", out p.fields) && p.fields.ValueKind == JsonValueKind.Object)
						p.hasFields = true;
					pending.Add(p);
				}
			Transform tr = g.transform;
			if (node.TryGetProperty("position", out v))
				tr.localPos = (Vector3)Convert(v, typeof(Vector3), g);
			if (node.TryGetProperty("rotation", out v))
				tr.localRot = Quaternion.Euler((Vector3)Convert(v, typeof(Vector3), g));
			if (node.TryGetProperty("scale", out v))
				tr.localScl = (Vector3)Convert(v, typeof(Vector3), g);
			if (node.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray())
					Build(c, g, pending);
			return g;
		}

		static void SetMember(object target, string name, JsonElement value, GameObject root)
		{
			if (target is Behaviour && name == "enabled")
			{
				((Behaviour)target).enabled = value.GetBoolean();
				return;
			}
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
				if (f != null && !f.IsStatic)
				{
					if (t.Assembly != typeof(Object).Assembly && !Cloner.IsSerialized(f))
						Debug.LogWarning("Prefab " + root.name + ": " + t.Name + "." + name + " is not serialized; Instantiate will not copy it");
					f.SetValue(target, Convert(value, f.FieldType, root));
					return;
				}
				PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
				{
					p.SetValue(target, Convert(value, p.PropertyType, root));
					return;
				}
			}
			Debug.LogWarning("Prefab " + root.name + ": " + target.GetType().Name + " has no field " + name);
		}

		// A JSON value turned into a value of the field's type.
		static object Convert(JsonElement v, Type t, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Null)
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			Type nullable = Nullable.GetUnderlyingType(t);
			if (nullable != null)
				t = nullable;
			if (t == typeof(string))
				return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t == typeof(bool))
				return v.ValueKind == JsonValueKind.String ? bool.Parse(v.GetString()) : v.GetBoolean();
			if (t.IsEnum)
			{
				if (v.ValueKind == JsonValueKind.Number)
					return Enum.ToObject(t, v.GetInt64());
				return Enum.Parse(t, v.GetString().Replace('|', ','), true);
			}
			if (t.IsPrimitive)
			{
				if (v.ValueKind == JsonValueKind.String)
					return System.Convert.ChangeType(v.GetString(), t, CultureInfo.InvariantCulture);
				if (t == typeof(long) || t == typeof(ulong))
					return System.Convert.ChangeType(v.GetDecimal(), t, CultureInfo.InvariantCulture);
				return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
			}
			if (typeof(Object).IsAssignableFrom(t))
				return Reference(v.GetString(), t, root);
			if (t.IsArray)
			{
				Type et = t.GetElementType();
				Array a = Array.CreateInstance(et, v.GetArrayLength());
				int i = 0;
				foreach (JsonElement e in v.EnumerateArray())
					a.SetValue(Convert(e, et, root), i++);
				return a;
			}
			if (typeof(IList).IsAssignableFrom(t) && t.IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement e in v.EnumerateArray())
					list.Add(Convert(e, t.GetGenericArguments()[0], root));
				return list;
			}
			if (v.ValueKind == JsonValueKind.Array)
				return FromNumbers(v, t);
			object o = Cloner.CreateNew(t);
			foreach (JsonProperty p in v.EnumerateObject())
				SetMember(o, p.Name, p.Value, root);
			return o;
		}

		// [x, y, z] for Vector3, Color and the like: the constructor taking that many numbers (Quaternion: euler angles).
		static object FromNumbers(JsonElement v, Type t)
		{
			List<float> n = new List<float>();
			foreach (JsonElement e in v.EnumerateArray())
				n.Add(e.GetSingle());
			if (t == typeof(Quaternion) && n.Count == 3)
				return Quaternion.Euler(n[0], n[1], n[2]);
			foreach (ConstructorInfo c in t.GetConstructors())
			{
				ParameterInfo[] ps = c.GetParameters();
				if (ps.Length != n.Count || !Array.TrueForAll(ps, p => p.ParameterType.IsPrimitive))
					continue;
				object[] args = new object[n.Count];
				for (int i = 0; i < n.Count; i++)
					args[i] = System.Convert.ChangeType(n[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
				return c.Invoke(args);
			}
			throw new FormatException("no constructor of " + t.Name + " takes " + n.Count + " numbers");
		}

		// "res:Path" loads another asset; anything else is a path inside this prefab ("" or "." is its root).
		static object Reference(string s, Type t, GameObject root)
		{
			if (s.StartsWith("res:"))
				return Resources.Load(s.Substring(4), t);
			Transform tr = s == "" || s == "." ? root.transform : root.transform.Find(s);
			if (tr == null)
			{
				Debug.LogWarning("Prefab " + root.name + ": no object at " + s);
				return null;
			}
			if (t == typeof(GameObject))
				return tr.gameObject;
			if (t == typeof(Object))
				return tr.gameObject;
			return tr.gameObject.GetComponent(t);
		}

		// Serialized fields of the game's scripts that the file leaves out: a child carrying a component of that type,
		// empty strings, arrays and lists, and new instances of [Serializable] classes (as Unity's serializer does).
		static void FillMissing(Component comp, JsonElement fields, bool hasFields, List<Type> chain)
		{
			if (comp.GetType().Assembly == typeof(Object).Assembly)
				return;
			for (Type t = comp.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly))
				{
					JsonElement dummy;
					if (!Cloner.IsSerialized(f) || f.GetValue(comp) != null || (hasFields && fields.TryGetProperty(f.Name, out dummy)))
						continue;
					Type ft = f.FieldType;
					if (ft == typeof(string))
						f.SetValue(comp, "");
					else if (ft.IsArray)
						f.SetValue(comp, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType)
						f.SetValue(comp, Activator.CreateInstance(ft));
					else if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
						f.SetValue(comp, NewChild(comp, f.Name, ft, chain));
					else if (!typeof(Object).IsAssignableFrom(ft) && ft.IsClass)
						f.SetValue(comp, Cloner.CreateNew(ft));
				}
		}

		static object NewChild(Component owner, string name, Type ft, List<Type> chain)
		{
			Type concrete = ft;
			if (ft.IsAbstract)
			{
				concrete = null;
				if (ft.Assembly == typeof(Object).Assembly)
				{
					List<Type> subs = new List<Type>();
					foreach (Type s in ft.Assembly.GetTypes())
						if (!s.IsAbstract && ft.IsAssignableFrom(s) && s.IsPublic)
							subs.Add(s);
					subs.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
					concrete = subs.Count > 0 ? subs[0] : null;
				}
			}
			if (concrete == null || chain.Contains(ft))
				return null;
			GameObject g = new GameObject(name, false);
			g.transform.parentTrans = owner.transform;
			owner.transform.children.Add(g.transform);
			if (owner.transform is RectTransform)
				g.MakeRect();
			if (ft == typeof(GameObject))
				return g;
			Component c = g.AddRaw(concrete);
			if (c != null)
			{
				chain.Add(ft);
				FillMissing(c, default(JsonElement), false, chain);
				chain.Remove(ft);
			}
			return c;
		}
	}
}
