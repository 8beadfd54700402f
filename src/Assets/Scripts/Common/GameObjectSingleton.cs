using UnityEngine;

// Base of the project's managers: one live component of T, found in the scene or created on demand.
public class GameObjectSingleton<T> : MonoBehaviour where T : GameObjectSingleton<T>
{
	protected static T _inst;

	public static T Instance
	{
		get
		{
			if (_inst == null)
			{
				_inst = FindObjectOfType<T>();
				if (_inst == null)
				{
					// AddComponent runs Awake, which attaches the new component
					_inst = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _inst;
		}
	}

	public static T GetInstance()
	{
		return Instance;
	}

	// True once the instance exists and reports itself ready
	public static bool Loaded
	{
		get { return _inst != null && _inst.Valid; }
	}

	protected virtual bool Valid
	{
		get { return true; }
	}

	public virtual bool AllowMultiInstance
	{
		get { return false; }
	}

	protected virtual void Awake()
	{
		if (_inst == null || _inst == this)
		{
			_inst = (T)this;
			OnAttached();
		}
		else if (!AllowMultiInstance)
		{
			// a second copy (e.g. from a reloaded scene) leaves the first in charge
			Destroy(this);
		}
	}

	protected virtual void OnDestroy()
	{
		if (_inst == this)
		{
			_inst = null;
			OnDetached();
		}
	}

	protected virtual void OnAttached()
	{
	}

	protected virtual void OnDetached()
	{
	}
}
