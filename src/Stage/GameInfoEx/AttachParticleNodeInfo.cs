/*
 * Describes an effect to attach to a node and manages the single pooled instance spawned from it.
 * SpawnParticle takes the effect from the FX pool as a child of the node. Play activates and runs
 * the instance, Stop halts it, and DespawnParticle stops it and returns it to the pool. The search
 * subclass first finds the node by name among a given object's child transforms.
 */
using UnityEngine;

/// <summary>
/// 붙여지는 이펙트의 정보.
/// </summary>
[System.Serializable]
public class AttachParticleNodeInfo
{
	/// <summary>
	/// 붙여지는 노드.
	/// </summary>
	[SerializeField]
	public GameObject m_AttachNode;
	
	/// <summary>
	/// 붙여지는 이펙트의 파일명.
	/// </summary>
	[SerializeField]
	public string m_ParticleName;
	
	/// <summary>
	/// Set by SpawnParticle and cleared by DespawnParticle; while it is null, Play, Stop and
	/// DespawnParticle do nothing and IsPlay returns false.
	/// </summary>
	private Transform m_SpawnParticleSystemTr = null;
	
	public AttachParticleNodeInfo() {}
	
	/// <summary>
	/// 붙여지는 이펙트를 생성하고 붙여준다.
	/// </summary>
	public void SpawnParticle()
	{
		// An empty name or a missing node skips spawning and leaves the stored instance reference
		// unchanged.
		if (	m_ParticleName.Length > 0 && null != m_AttachNode )
		{
			Transform pParent = m_AttachNode.transform;
			m_SpawnParticleSystemTr = ObjectPoolManager.SpawnObject(
				SpawnPoolType.FXPool,
				m_ParticleName,
				Vector3.zero,
				Quaternion.identity,
				pParent
				);
		}
	}	

	/// <summary>
	/// 생성된 이펙트를 삭제한다.
	/// </summary>
	public void DespawnParticle()
	{
		if (null != m_SpawnParticleSystemTr )
		{
			// Stops the effect before handing the instance back to the pool with zero delay, then
			// drops the reference.
			Stop();
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, m_SpawnParticleSystemTr, 0.0f);
			m_SpawnParticleSystemTr = null;
		}
	}
	
	public void Play()
	{
		if( m_SpawnParticleSystemTr != null )
		{
			m_SpawnParticleSystemTr.gameObject.SetActive(true);
			ObjectPoolManager.PlayParticle(m_SpawnParticleSystemTr, float.MaxValue);
		}
	}
	
	public void Stop()
	{
		if( m_SpawnParticleSystemTr != null )
		{
			ObjectPoolManager.StopParticle(m_SpawnParticleSystemTr);
		}
	}
	
	/// <summary>
	/// 이펙트가 재생중인지 확인한다.
	/// </summary>
	/// <returns>
	/// true : 재생중, false : 재생이 끝남.
	/// </returns>
	public bool IsPlay()
	{
		if (m_SpawnParticleSystemTr == null)
			return false;
		
		// An inactive object counts as not playing, without checking its particle system.
		if (!m_SpawnParticleSystemTr.gameObject.activeSelf)
			return false;
		
		ParticleSystem psParticleSystem = m_SpawnParticleSystemTr.GetComponent<ParticleSystem>();
		if (null != psParticleSystem)
			return psParticleSystem.isPlaying;
		
		return false;
	}
	
	/// <summary>
	/// Clears only the node reference; an instance that is already spawned stays and can still be
	/// despawned.
	/// </summary>
	public void ClearNodeObject()
	{
		m_AttachNode = null;
	}
}

[System.Serializable]
public class AttachParticleNodeInfoSearch : AttachParticleNodeInfo
{
	[SerializeField]
	public string m_AttachNodeName;
	
	public AttachParticleNodeInfoSearch() {}
	
	public void searchAndSetNodeObject( GameObject tempObject )
	{
		// A null or empty name leaves m_AttachNode as it was.
		if( m_AttachNodeName == null || m_AttachNodeName.Equals(string.Empty) ) return;
		
		// GetComponentsInChildren includes tempObject's own transform and skips inactive children;
		// the first name match in that order wins.
		Transform[] tempFXNodeTransform = tempObject.GetComponentsInChildren<Transform>();
		for ( int i = 0 ; i < tempFXNodeTransform.Length ; i++ )
		{
			if ( tempFXNodeTransform[i].name.Equals(m_AttachNodeName))
			{
				m_AttachNode = tempFXNodeTransform[i].gameObject;
				break;
			}
		}
	}
}
