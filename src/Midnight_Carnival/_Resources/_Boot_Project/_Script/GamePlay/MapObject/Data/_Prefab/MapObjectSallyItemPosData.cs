/*========================================================
* LumberingRush
* $Id: $
* Created Date: 5/29/2014 10:43:45 AM
*=======================================================*/
using UnityEngine;

public class MapObjectSallyItemPosData : MapObjectData
{
    /// <summary>
    /// RANDOM here means the concrete item is chosen anew at each spawn.
    /// </summary>
    SallyItemType    m_DropItemCategory;
    protected Transform m_ItemInstance;

    public MapObjectSallyItemPosData()
    {
    }

    public override bool CheckSighOutOfCamera()
    {
        // The sight rule matches the random item spot: with no item the entry is out of sight at
        // once, and otherwise the limit is 25 units, or 225 with the Magnet skill.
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
            if (InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill) == true)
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
        // A local copy is used so the stored category stays RANDOM and each spawn rolls again.
        SallyItemType sallyItemCategory = m_DropItemCategory;

        base.Spawn();

        // defualt setting
        if (m_DropItemCategory == SallyItemType.RANDOM)
        {
            sallyItemCategory = InGameParameters.GetSallyItem();
        }

        // The chosen category decides which prefab is pulled from the item pool.
        string itemPrefabName = GameInfoDB.GetSallyItemPrefabName(sallyItemCategory);

        m_ItemInstance = ObjectPoolManager.SpawnObject(SpawnPoolType.IngameItemPool, itemPrefabName, this.worldPosition, this.worldRotation);
        if (null != m_ItemInstance)
        {
            MapObjectBase mapObject = m_ItemInstance.GetComponent<MapObjectBase>();

            if (null != mapObject)
            {
                mapObject.parentController = this;
            }
        }
        else
        {
            // Only debug builds log a failed spawn, leaving m_ItemInstance null.
            if (Debug.isDebugBuild)
                CommonDebugLog.LogError(itemPrefabName+ "Can't Spawn. Check ObjectPool limit checkbutton");
        }
    }

    public override void Despawn()
    {
        base.Despawn();

        if (null == m_ItemInstance)
            return;


        ObjectPoolManager.Despawn(SpawnPoolType.IngameItemPool, m_ItemInstance, 0f);
        m_ItemInstance = null;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        // The value is stored as an int and cast back to the enum, under the key
        // MapObjectSallyItemPos.Serialize writes.
        m_DropItemCategory =(SallyItemType) reader.GetInt("SallyItemCategory");
    }

    public override bool isCanDestroy()
    {
        // Sally item spots are never removed by area despawns.
        return false;
    }
}
