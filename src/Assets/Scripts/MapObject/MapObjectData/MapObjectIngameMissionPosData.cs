/*
 * Runtime mission-item position with the same camera-based removal as the event position: once the
 * camera has passed it and it is beyond the squared limit (wider with the magnet skill), it
 * despawns. Spawn only sets the base active state. Despawn returns m_MissionInstance to the item
 * pool and clears InGameParameters.spawnMissionItemFlag. It is never destroyable.
 */
using UnityEngine;

public class MapObjectIngameMissionPosData : MapObjectData
{
	private int             m_DropMissionCategory;
	//========================================
	protected Transform     m_MissionInstance;
	//========================================
	//======================================================================

	private bool CheckMissionSpawnRate(LRDropMission dropMission)
	{
		if (Random.Range(0, 10000) < dropMission.rate)
		{
			return true;
		}

		return false;
	}
	//======================================================================
	//publicfunction
	public override bool CheckSighOutOfCamera()
	{
		if (null == m_MissionInstance)
		{
			return true;
		}

		if (true == despawnFromCam && null == m_MissionInstance)
		{
			return true;
		}

		float distSqrt = GetDistFromCamera();
		float sqrt = REMOVE_PREFAB_DIST_FROM_CAM;
		if (true == passCamera)
		{
			if(true == InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
			{
				sqrt = REMOVE_PREFAB_DIST_FROM_CAM_WITH_MAGNET;
			}

			if (sqrt < distSqrt)
			{
				despawnFromCam = true;
				Despawn();
				return true;
			}
		}

		return false;
	}

	public override void Spawn()
	{
		base.Spawn();
	}

	public override void Despawn()
	{
		base.Despawn();

		if (null == m_MissionInstance)
		{
			return;
		}

		// The global mission flag is cleared only when an instance was actually out.
		InGameParameters.spawnMissionItemFlag = false;
		ObjectPoolManager.Despawn(SpawnPoolType.IngameItemPool, m_MissionInstance);
		m_MissionInstance = null;
	}

	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		base.Deserialize(reader);
		m_DropMissionCategory = reader.GetInt("DropMissionCategory");
	}

    public override bool isCanDestroy()
    {
        return false;
    }
}
