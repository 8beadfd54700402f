/*
 * Records the object's transform and its starting parent in Awake, so SetNewParent can attach it
 * under another transform and ResetParent can later move it back; both zero the local position.
 */
using UnityEngine;

public class GlobalAudioListener : GameObjectSingleton<GlobalAudioListener>
{
	Transform m_OriParent;
	Transform m_CachedTransform;

	protected override void Awake()
	{
		base.Awake();
		m_CachedTransform = transform;
		m_OriParent = m_CachedTransform.parent;
	}

	public void SetNewParent(Transform newParent)
	{
		m_CachedTransform.parent = newParent;
		m_CachedTransform.localPosition = Vector3.zero;
	}
	
	public static void ResetParent()
	{
		// Returns quietly when no instance exists yet.
		if (_inst == null)
		return;
		if (_inst.m_CachedTransform != null)
		{
			_inst.m_CachedTransform.parent = _inst.m_OriParent;
			_inst.m_CachedTransform.localPosition = Vector3.zero;
		}
	}
	
	protected override void OnDetached()
	{
		CommonDebugLog.Log( "GlobalAudioListener Destroy~!!!");
	}
}
