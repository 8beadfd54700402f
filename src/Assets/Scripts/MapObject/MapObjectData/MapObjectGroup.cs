/*
 * Editor-side group that writes its own transform, then each child file as a nested "MapObject"
 * node under "Childs", in array order; MapObjectGroupData reads them back in that order.
 */
using UnityEngine;

public class MapObjectGroup : MapObjectFile
{
    [SerializeField]
    protected MapObjectFile[] m_ChildFiles;

    public MapObjectFile[] childFiles
    {
        get { return m_ChildFiles; }
        set { m_ChildFiles = value; }
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectGroup_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        writer.CreateNode("Childs");
        foreach (var item in m_ChildFiles)
        {
            MapObjectFile.Serialize(writer, item);
        }
        writer.CloseNode();
    }
}
