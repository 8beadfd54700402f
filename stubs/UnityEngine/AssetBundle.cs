// Stand-in for Unity's AssetBundle (Unity 4 API): named assets; this project ships none, so bundles come only from code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		internal readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public bool Contains(string name)
		{
			return assets.ContainsKey(name);
		}

		public Object Load(string name, Type type)
		{
			Object o;
			return assets.TryGetValue(name, out o) && type.IsInstanceOfType(o) ? o : null;
		}

		public Object[] LoadAll()
		{
			return new List<Object>(assets.Values).ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in assets.Values)
					Object.DestroyImmediate(o);
			assets.Clear();
			destroyed = true;
		}
	}
}
