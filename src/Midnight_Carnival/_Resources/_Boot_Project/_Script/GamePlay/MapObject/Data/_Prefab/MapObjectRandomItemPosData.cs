/*========================================================
* LumberingRush
* $Id: $
* Created Date: 5/29/2014 10:43:45 AM
*=======================================================*/
using System.Collections.Generic;
using UnityEngine;

public class MapObjectRandomItemPosData : MapObjectData
{
    int                 m_DropItemCategory;
    protected Transform m_ItemInstance;

    /// <summary>
    /// Shared by all instances, this maps each spawned item transform to its drop record so Despawn
    /// can clear IsSpawned. Dictionary.Add throws on a key already present, so an entry must be
    /// removed before the pool can hand the same transform out again.
    /// </summary>
    static Dictionary<Transform, LRDropRandomItem> ms_SpawnItemInfo = new Dictionary<Transform, LRDropRandomItem>();

    public MapObjectRandomItemPosData()
    {
    }

    bool CheckItemSpawnRate(LRDropRandomItem dropItemCategory)
    {
        // The rate is out of 10000 because the upper bound of Random.Range is exclusive. A rate of
        // 2500 spawns 25% of the time, 0 never spawns and 10000 or more always spawns.
        if( Random.Range( 0, 10000) < dropItemCategory.rate )
            return true;
        return false;
    }

    public override bool CheckSighOutOfCamera()
    {
        // When the roll spawned no item, the entry is reported out of sight at once, so the
        // manager drops it on its next check.
        if (null == m_ItemInstance)
            return true;

        if (despawnFromCam && null == this.m_ItemInstance)
            return true;

        float dist = GetDistFromCamera();

        float threshold = 25.0f;

        // 아이템을 보이지 않는 상태에서도 먹을 수 있는 Skill이 적용된 상태라면
        // Threshold을 높히고 화면에서 일정 거리에 있는 아이템은 먹을 수 있도록 처리해준다
        if (passCamera)
        {
            // The Magnet skill widens the distance from 25 to 225, so items the camera has passed
            // can still be collected.
            if (InGameParameters.FindAndCheckSkill( SkillType.MagnetSkill) == true)
                threshold = 225.0f;

            if (dist > threshold)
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

        // A new record is filled by id for each spawn. That same record is the one flagged and
        // stored in the dictionary.
        LRDropRandomItem dropItemCategory = new LRDropRandomItem();
        dropItemCategory.id = m_DropItemCategory;
        GameInfoDB.GetDropRamdomItem( dropItemCategory );

        // DropRandomItemCategory category 의 확률로 결정되어 만들어진다
        if( CheckItemSpawnRate( dropItemCategory) == false )
            return;

        List<LRRandomItem> itemList = GameInfoDB.GetDropItemDetail( dropItemCategory.group_id );
        int rateSum = 0;
        int randomResult = 0;
        int currentRange = 0;

        LRRandomItem selectedItem = null;

        // This is a weighted pick. With rates 10, 0 and 30 the sum is 40: a roll of 0–9 picks the
        // first item, 10–39 picks the third, and the zero-rate item can never be chosen.
        for (int i = 0; i < itemList.Count; ++i)
        {
            rateSum += itemList[i].rate;
        }

        // An empty list or all-zero rates leaves nothing spawned.
        if (rateSum == 0)
            return;

        randomResult = Random.Range(0, rateSum);

        for (int i = 0; i < itemList.Count; ++i)
        {
            if (itemList[i].rate == 0)
                continue;
            currentRange += itemList[i].rate;

            if (currentRange > randomResult)
            {
                selectedItem = itemList[i];
                break;
            }
        }

        if (null == selectedItem)
            return;

        m_ItemInstance = ObjectPoolManager.SpawnObject(SpawnPoolType.IngameItemPool, selectedItem.prefabName, this.worldPosition, this.worldRotation);
        if (null != m_ItemInstance)
        {
            dropItemCategory.IsSpawned = true;
            ms_SpawnItemInfo.Add(m_ItemInstance, dropItemCategory);

            MapObjectBase mapObject = m_ItemInstance.GetComponent<MapObjectBase>();

            if (null != mapObject)
            {
                mapObject.parentController = this;
            }
        }
        else
        {
            // A pool failure is only logged in debug builds, and m_ItemInstance stays null.
            if (Debug.isDebugBuild)
                CommonDebugLog.LogError(selectedItem.prefabName + "Can't Spawn. Check ObjectPool limit checkbutton");
        }
    }

    public override void Despawn()
    {
        base.Despawn();

        if (null == m_ItemInstance)
            return;

        LRDropRandomItem dropItemCategory = null;
        // The record is only unflagged if this transform was registered at spawn.
        if( ms_SpawnItemInfo.TryGetValue( m_ItemInstance, out dropItemCategory ) == true )
        {
            ms_SpawnItemInfo.Remove( m_ItemInstance );
            dropItemCategory.IsSpawned = false;
        }

        ObjectPoolManager.Despawn(SpawnPoolType.IngameItemPool, m_ItemInstance, 0f);
        m_ItemInstance = null;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        m_DropItemCategory = reader.GetInt("DropItemCategory");
    }

    public override bool isCanDestroy()
    {
        // Random item spots are never removed by area despawns.
        return false;
    }
}
