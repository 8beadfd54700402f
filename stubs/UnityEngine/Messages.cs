// Stand-in for Unity's script messages: finds Awake/Update/... and SendMessage targets by reflection, and types by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		internal sealed class Msg
		{
			internal MethodInfo method;
			internal Type param;
		}

		static readonly Dictionary<(Type, string), Msg[]> cache = new Dictionary<(Type, string), Msg[]>();

		// Every method of that name taking at most one argument, the most derived first, private ones of base classes included.
		static Msg[] Find(Type type, string name)
		{
			Msg[] found;
			if (cache.TryGetValue((type, name), out found))
				return found;
			List<Msg> list = new List<Msg>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name != name || m.ContainsGenericParameters || ps.Length > 1)
						continue;
					Type p = ps.Length == 0 ? null : ps[0].ParameterType;
					if (!list.Exists(x => x.param == p || x.method.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(new Msg { method = m, param = p });
				}
			found = list.ToArray();
			cache[(type, name)] = found;
			return found;
		}

		static Msg Pick(MonoBehaviour target, string name, object arg)
		{
			Msg[] ms = Find(target.GetType(), name);
			Msg best = null;
			foreach (Msg m in ms)
			{
				if (m.param != null && (arg == null ? !m.param.IsValueType : m.param.IsInstanceOfType(arg)))
					return m;
				if (m.param == null && best == null)
					best = m;
			}
			if (best == null && arg == null && ms.Length > 0)
				return ms[0];
			return best;
		}

		// Calls the method; an exception is logged and swallowed, as Unity does.
		static object Call(MonoBehaviour target, Msg m, object arg)
		{
			object[] args = m.param == null ? null : new object[] { arg ?? (m.param.IsValueType ? Activator.CreateInstance(m.param) : null) };
			try
			{
				return m.method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		internal static object CallByName(MonoBehaviour target, string name, object arg)
		{
			Msg m = Pick(target, name, arg);
			if (m == null)
			{
				Debug.LogError("Trying to call method " + target.GetType().Name + "." + name + " that doesn't exist");
				return null;
			}
			return Call(target, m, arg);
		}

		// A lifecycle message; one returning IEnumerator runs as a coroutine. Returns false when the script has no such method.
		internal static bool Send(MonoBehaviour target, string name, object arg)
		{
			Msg m = Pick(target, name, arg);
			if (m == null)
				return false;
			IEnumerator e = Call(target, m, arg) as IEnumerator;
			if (e != null && !target.destroyed)
				target.StartCoroutine(e);
			return true;
		}
	}

	internal static class TypeFinder
	{
		static readonly Dictionary<string, Type> byName = new Dictionary<string, Type>();

		internal static bool NameMatches(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
				if (t.Name == name || t.FullName == name)
					return true;
			return false;
		}

		// A type by its simple or full name in every loaded assembly; Component types win.
		internal static Type Find(string name)
		{
			Type found;
			if (byName.TryGetValue(name, out found))
				return found;
			if (byName.Count == 0)
				foreach (string an in new[] { "Assembly-CSharp", "Plugins" })
					try
					{
						Assembly.Load(an);
					}
					catch (Exception)
					{
					}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
					if (t != null && (t.Name == name || t.FullName == name) && (found == null || typeof(Component).IsAssignableFrom(t)))
						found = t;
			}
			byName[name] = found;
			return found;
		}

		internal static bool IsUI(Type t)
		{
			string ns = t.Namespace ?? "";
			return t.Assembly == typeof(Object).Assembly && (ns.StartsWith("UnityEngine.UI") || ns.StartsWith("UnityEngine.EventSystems") || t.Name == "Canvas" || t.Name == "CanvasGroup" || t.Name == "CanvasRenderer");
		}
	}
}
