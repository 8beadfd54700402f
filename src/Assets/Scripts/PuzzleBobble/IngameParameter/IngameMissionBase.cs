/*
 * Holds a collectible mission pickup and a pair of classes for animated dynamic objects.
 * IngameMissionBase completes its mission when the collector touches it without the magnet skill,
 * or through ProcessMagnet. processMission then fires the mission-count event, updates mission and
 * trophy checks, plays its sound and despawns the pickup. MapObjectAnimation writes its handle
 * targets under "DynamicHandleInfos" after the dynamic base data. MapObjectAnimationData reads
 * them back into handle-data entries that MapObjectDynamicData drives.
 */
using System;
using UnityEngine;

public class IngameMissionBase : MapObjectBase 
{
	[SerializeField]
	protected eSoundEffectItem m_EffectItem;

    public LRMission missionInfo;

	public override void OnSpawnEnable () {
        base.OnSpawnEnable();
	}
	
	public override void OnDespawnEnable () 
	{
		base.OnDespawnEnable();	
	}

	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		// The base result is ignored; the return value reflects only the mission check.
		base.ProcessTriggerEnter(kCollider);

        // While the magnet skill is present, touching does nothing here and collection goes
        // through ProcessMagnet instead.
        if (kCollider.CompareTag(m_CollectorName) && !InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
        {
            processMission();
            return true;
        }

        return false;
	}

    public void processMission()
    {
        // eatCoinEnable is cleared before any side effect, so a second call before despawn returns
        // without repeating the event, checks or sound.
        if (!eatCoinEnable)
        {
            return;
        }

        eatCoinEnable = false;

        EventManager.InvokeEvent(EventManager.EVENTTYPE.MissionCountStart);
        InGameParameters.missionCountFlag = true;
        InGameParameters.checkOldMissionFinished(true);
        InGameParameters.checkTrophyFinished(false);

        if (m_EffectItem != eSoundEffectItem.NONE)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_EffectItem));
        }

        DespawnMySelf();
    }

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

    public override void ProcessMagnet()
    {
        processMission();
    }
}

public class AnimationHandleInfoData : DynamicHandleInfoData
{
}

public class MapObjectAnimationData : MapObjectDynamicData
{
    public AnimationHandleInfoData[] animationTargetsInfoData { get; set; }

    public override DynamicHandleInfoData[] GetHandleInfoDatas()
    {
        return animationTargetsInfoData;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        reader.OpenNode("DynamicHandleInfos");
        // Sized from the child count, which matches only the entries the writer kept.
        animationTargetsInfoData = new AnimationHandleInfoData[reader.GetChildCount()];
        for (int i = 0; i < reader.GetChildCount(); ++i)
        {
            animationTargetsInfoData[i] = new AnimationHandleInfoData();
            DynamicHandleInfoData.Deserialize(reader, animationTargetsInfoData[i]);
            animationTargetsInfoData[i].Initialize();
        }
        reader.CloseNode();
    }
}

[Serializable]
public class AnimationHandleInfo : DynamicHandleInfo
{
}

[ExecuteInEditMode]
public class MapObjectAnimation : MapObjectDynamic
{
    [SerializeField]
    private AnimationHandleInfo[] m_AnimationTargetsInfo;

    public AnimationHandleInfo[] animationTargetsInfo
    { get { return m_AnimationTargetsInfo; } set { m_AnimationTargetsInfo = value; } }

    public override DynamicHandleInfo[] GetHandleInfos()
    {
        return m_AnimationTargetsInfo;
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectAnimation_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        writer.CreateNode("DynamicHandleInfos");

        foreach (DynamicHandleInfo info in m_AnimationTargetsInfo)
        {
            // Unassigned slots are skipped, so the saved list can be shorter than the inspector
            // array.
            if (info == null || info.handleTarget == null)
                continue;

            DynamicHandleInfo.Serialize(writer, info);
        }

        writer.CloseNode();
    }
}
