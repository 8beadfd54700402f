// Stand-in for Unity's Resources: text assets, prefab and animator controller files under Engine.ResourcesRoot; blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		const string PrefabExt = ".prefab.json";
		const string ControllerExt = ".controller.json";
		static readonly Dictionary<string, List<Object>> cache = new Dictionary<string, List<Object>>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		// One asset per path and kind, as Unity keeps it: a prefab's template, a text asset, a placeholder.
		public static Object Load(string path, Type systemTypeInstance)
		{
			List<Object> list;
			if (!cache.TryGetValue(path, out list))
				cache[path] = list = new List<Object>();
			list.RemoveAll(x => x == null);
			foreach (Object x in list)
			{
				if (systemTypeInstance.IsInstanceOfType(x))
					return x;
				if (x is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance))
				{
					Component c = ((GameObject)x).GetComponent(systemTypeInstance);
					if (c != null)
						return c;
				}
			}
			Object o = LoadFile(Path.Combine(Engine.ResourcesRoot, path), systemTypeInstance);
			if (o != null)
				list.Add(o is Component ? ((Component)o).gameObject : o);
			return o;
		}

		internal static void ClearCache()
		{
			cache.Clear();
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in LoadAll(path, typeof(T)))
				list.Add((T)o);
			return list.ToArray();
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			string dir = Path.Combine(Engine.ResourcesRoot, path);
			if (Directory.Exists(dir))
			{
				SortedSet<string> stems = new SortedSet<string>(StringComparer.Ordinal);
				foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
					if (!f.EndsWith(".meta"))
						stems.Add(Stem(Path.GetRelativePath(Engine.ResourcesRoot, f).Replace('\\', '/')));
				foreach (string s in stems)
				{
					Object o = Load(s, systemTypeInstance);
					if (o != null)
						list.Add(o);
				}
			}
			else
			{
				Object o = Load(path, systemTypeInstance);
				if (o != null)
					list.Add(o);
			}
			return list.ToArray();
		}

		static string Stem(string file)
		{
			if (file.EndsWith(PrefabExt))
				return file.Substring(0, file.Length - PrefabExt.Length);
			string ext = Path.GetExtension(file);
			return file.Substring(0, file.Length - ext.Length);
		}

		// The file "<path>.<ext>" next to the path, if one exists (not a prefab file).
		static string FindDataFile(string full)
		{
			foreach (string ext in new[] { ".txt", ".bytes", ".xml", ".json", ".csv", ".sql" })
				if (File.Exists(full + ext))
					return full + ext;
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
				if (!f.EndsWith(PrefabExt) && !f.EndsWith(".meta") && Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full))
					return f;
			return null;
		}

		static Object LoadFile(string full, Type type)
		{
			string name = Path.GetFileName(full);
			bool wantsPrefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			if (wantsPrefab && File.Exists(full + PrefabExt))
			{
				GameObject go = PrefabLoader.Load(full + PrefabExt);
				if (go == null || type == typeof(Object) || type == typeof(GameObject))
					return go;
				return go.GetComponent(type);
			}
			if ((type == typeof(Object) || type == typeof(RuntimeAnimatorController)) && File.Exists(full + ControllerExt))
				return RuntimeAnimatorController.Load(full + ControllerExt, name);
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = FindDataFile(full);
				if (file == null)
					return null;
				return new TextAsset { name = name, data = File.ReadAllBytes(file) };
			}
			if (wantsPrefab || type.IsAbstract || !typeof(Object).IsAssignableFrom(type))
				return null;
			return Placeholder(type, name);
		}

		// A blank object of an art type, named after its path.
		internal static Object Placeholder(Type type, string name)
		{
			Object o = (Object)Cloner.CreateNew(type);
			o.name = name;
			return o;
		}
	}
}
