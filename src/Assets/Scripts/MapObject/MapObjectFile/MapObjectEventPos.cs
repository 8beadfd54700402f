/*
 * Editor-side event position that writes its transform plus "EventCategory" for
 * MapObjectEventPosData to read; m_Instance is not written.
 */
using UnityEngine;

public class MapObjectEventPos : MapObjectFile
{
    [UnityEngine.SerializeField]
    private int m_EventCategory;

    [SerializeField]
    protected Transform m_Instance;

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectEventPos_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        writer.AddInt("EventCategory", m_EventCategory);
    }
}
