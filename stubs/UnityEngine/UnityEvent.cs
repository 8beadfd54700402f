// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent(<T0>) with runtime listeners and
// the persistent calls a prefab file wires (target object, method name, optional argument), invoked as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	// One call set up in the editor: a method of the target (a component, or a GameObject and its components)
	// taking no argument, the event's own arguments, or the fixed argument written as text.
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public string argument;

		internal void Invoke(object[] eventArgs)
		{
			if (target == null || string.IsNullOrEmpty(methodName))
				return;
			List<object> receivers = new List<object> { target };
			GameObject go = target as GameObject;
			if (go != null)
				receivers.AddRange(go.GetComponents<Component>());
			foreach (object r in receivers)
				foreach (MethodInfo m in r.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != methodName)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					object[] args = null;
					if (argument != null && ps.Length == 1)
						args = new object[] { ps[0].ParameterType.IsEnum ? Enum.Parse(ps[0].ParameterType, argument) : Convert.ChangeType(argument, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
					else if (argument == null && ps.Length == eventArgs.Length)
						args = eventArgs;
					if (args == null)
						continue;
					m.Invoke(r, args);
					return;
				}
			Debug.LogError("UnityEvent: no method " + methodName + " on " + target.name);
		}
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
		readonly List<Delegate> listeners = new List<Delegate>();

		protected void AddDelegate(Delegate d) { listeners.Add(d); }
		protected void RemoveDelegate(Delegate d) { listeners.Remove(d); }

		public void RemoveAllListeners() { listeners.Clear(); }

		protected void InvokeAll(params object[] args)
		{
			try
			{
				if (m_PersistentCalls != null)
					foreach (PersistentCall c in m_PersistentCalls.ToArray())
						c.Invoke(args);
				foreach (Delegate d in listeners.ToArray())
					d.DynamicInvoke(args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddDelegate(call); }
		public void RemoveListener(UnityAction call) { RemoveDelegate(call); }
		public void Invoke() { InvokeAll(); }
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveDelegate(call); }
		public void Invoke(T0 arg0) { InvokeAll(arg0); }
	}
}
