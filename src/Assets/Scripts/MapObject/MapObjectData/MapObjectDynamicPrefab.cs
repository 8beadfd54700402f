/*
 * Editor-side dynamic obstacle that writes the base obstacle fields plus its animation type as an
 * "AniType" byte, read back by MapObjectDynamicPrefabData.
 */
using UnityEngine;

public class MapObjectDynamicPrefab : MapObjectObstaclePrefab
{
    [SerializeField]
    private DynamicObsAnimType m_AniType = DynamicObsAnimType.None;

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectDynamicPrefab_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        writer.AddByte("AniType", (byte)m_AniType);
    }
}
