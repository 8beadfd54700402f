// Stand-in for Unity's Instantiate: deep copy of a GameObject tree; references inside the tree point to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Instantiate(Object original, Vector3? pos, Quaternion? rot, string name = null)
		{
			if ((object)original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component)
				src = ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			if (src == null)
			{
				Object asset = (Object)CopyObject(original, map);
				asset.name = original.name + "(Clone)";
				return asset;
			}
			List<Component> comps = new List<Component>();
			GameObject copy = CopyTree(src, null, map, comps);
			foreach (Component c in comps)
				CopyFields(c, (Component)map[c], map);
			copy.name = name ?? src.name + "(Clone)";
			if (src.transform.parentTrans != null)
			{
				copy.transform.localPos = src.transform.position;
				copy.transform.localRot = src.transform.rotation;
				copy.transform.localScl = src.transform.lossyScale;
			}
			if (pos != null)
			{
				copy.transform.position = pos.Value;
				copy.transform.rotation = rot.Value;
			}
			PlayerLoop.EnterScene(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, GameObject parentCopy, Dictionary<object, object> map, List<Component> comps)
		{
			GameObject g = new GameObject(src.name, false);
			g.selfActive = src.selfActive;
			g.tag = src.tag;
			g.layer = src.layer;
			map[src] = g;
			if (src.transform is RectTransform)
			{
				g.MakeRect();
				comps.Add(src.transform);
			}
			Transform st = src.transform, gt = g.transform;
			gt.localPos = st.localPos;
			gt.localRot = st.localRot;
			gt.localScl = st.localScl;
			map[st] = gt;
			if (parentCopy != null)
			{
				gt.parentTrans = parentCopy.transform;
				parentCopy.transform.children.Add(gt);
			}
			foreach (Component c in src.components)
			{
				if (c.destroyed || c is Transform)
					continue;
				Component n = (Component)CreateNew(c.GetType());
				g.Attach(n);
				map[c] = n;
				comps.Add(c);
			}
			foreach (Transform ch in st.children)
				if (!ch.gameObject.destroyed)
					CopyTree(ch.gameObject, g, map, comps);
			return g;
		}

		internal static object CreateNew(Type t)
		{
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		// Engine stand-in types copy all their state; the game's scripts copy what Unity serializes.
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				if (t == typeof(Component) || t == typeof(Transform) || t == typeof(MonoBehaviour))
					continue;
				bool eng = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (eng)
					{
						if (!Delegateish(f.FieldType))
							f.SetValue(dst, CloneAny(f.GetValue(src), map));
					}
					else if (IsSerialized(f))
						f.SetValue(dst, CloneSerialized(f.GetValue(src), map, 0));
				}
			}
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerializableType(f.FieldType);
		}

		internal static bool SerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsPointer)
				return false;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return SerializableType(t.GetGenericArguments()[0]);
			if (t.Assembly == engine)
				return true;
			return !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");
		}

		static bool Delegateish(Type t)
		{
			if (typeof(Delegate).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return Delegateish(t.GetElementType());
			if (t.IsGenericType)
				foreach (Type a in t.GetGenericArguments())
					if (Delegateish(a))
						return true;
			return false;
		}

		static object Remap(Object o, Dictionary<object, object> map)
		{
			object m;
			return map.TryGetValue(o, out m) ? m : o;
		}

		// Unity's serializer copies plain classes by value, down to a depth of 7.
		static object CloneSerialized(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || depth > 7)
				return null;
			Type t = v.GetType();
			if (v is Object)
				return Remap((Object)v, map);
			if (t.IsPrimitive || t.IsEnum || v is string)
				return v;
			if (v is Array)
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(CloneSerialized(a.GetValue(i), map, depth), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
					n.Add(CloneSerialized(e, map, depth));
				return n;
			}
			if (t.Assembly == engine)
				return CloneAny(v, map);
			object copy = CreateNew(t);
			for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(Fields))
					if (IsSerialized(f))
						f.SetValue(copy, CloneSerialized(f.GetValue(v), map, depth + 1));
			return copy;
		}

		// Deep copy of anything; UnityEngine.Objects outside the copied tree stay shared, delegates are left fresh.
		static object CloneAny(object v, Dictionary<object, object> map)
		{
			if (v == null)
				return null;
			Type t = v.GetType();
			object m;
			if (map.TryGetValue(v, out m))
				return m;
			if (v is Object || t.IsPrimitive || t.IsEnum || t.IsValueType || v is string || v is Type || v is MemberInfo || v is Delegate || t.IsPointer)
				return v;
			if (v is Array)
			{
				Array a = (Array)v;
				Array n = (Array)a.Clone();
				map[v] = n;
				if (a.Rank == 1 && !t.GetElementType().IsPrimitive)
					for (int i = 0; i < a.Length; i++)
						n.SetValue(CloneAny(a.GetValue(i), map), i);
				return n;
			}
			return CopyObject(v, map);
		}

		static object CopyObject(object v, Dictionary<object, object> map)
		{
			object copy = CreateNew(v.GetType());
			map[v] = copy;
			for (Type b = v.GetType(); b != null && b != typeof(object) && b != typeof(Object); b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(Fields))
					if (!f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && !Delegateish(f.FieldType))
						f.SetValue(copy, CloneAny(f.GetValue(v), map));
			return copy;
		}
	}
}
