/*
 * Editor-side marker for a sally item spot that writes its category, cast to int, under
 * "SallyItemCategory". MapObjectSallyItemPosData reads that key back; a RANDOM value makes the
 * data choose the item at each spawn. m_Instance is not written.
 */
using UnityEngine;

public class MapObjectSallyItemPos : MapObjectFile
{
    // item category serialize
    [SerializeField]
    SallyItemType     m_DropItemCategory;

    [SerializeField]
    protected Transform m_Instance;

    public MapObjectSallyItemPos()
    {
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectSallyItemPos_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        writer.AddInt("SallyItemCategory", (int)m_DropItemCategory);
    }
}
