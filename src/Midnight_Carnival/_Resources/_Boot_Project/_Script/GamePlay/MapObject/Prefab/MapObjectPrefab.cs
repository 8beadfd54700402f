/*========================================================
* LumberingRush
* $Id: $
* Created Date: 5/29/2014 10:43:45 AM
*=======================================================*/
using UnityEngine;

/// <summary>
/// Editor-side map object that writes its prefab info after the base fields.
/// MapObjectPrefabData.Deserialize reads them back in that same order.
/// </summary>
public class MapObjectPrefab : MapObjectFile
{
    // 오브젝트 프리팹 정보
    public PrefabInfo prefabInfo = new PrefabInfo();

    public MapObjectPrefab()
    {
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectPrefab_ID;
    }

    protected override void Serialize( SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        // Written after base.Serialize, so the reader must read the base fields first.
        prefabInfo.Serialize(writer);
    }
}
