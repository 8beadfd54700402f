using UnityEngine;

/// <summary>
/// Simple object.
/// Object like monster
/// </summary>
public class SimpleObject : MapObjectBase
{
	public override void Awake()
	{
		base.Awake();
	}

	#region Override functions

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

	#endregion

	public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();
	}

	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		// Check whether collider tag is player.
		if(true == base.ProcessTriggerEnter(kCollider) )
		{
			return true;
		}

		return false;
	}
}
