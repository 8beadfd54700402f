/*
 * Editor-side marker that stores a drop category id and writes it under "DropItemCategory". That
 * is the key MapObjectRandomItemPosData.Deserialize reads to roll for and choose a weighted random
 * item at spawn. Only the category is written; m_Instance is not.
 */
using UnityEngine;

public class MapObjectRandomItemPos : MapObjectFile
{
    // item category serialize
    [SerializeField]
    int     m_DropItemCategory;
    [SerializeField]
    protected Transform m_Instance;

    public MapObjectRandomItemPos()
    {
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectRandomItemPos_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        writer.AddInt("DropItemCategory", m_DropItemCategory);
    }
}
