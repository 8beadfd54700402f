/*
 * Editor group whose only specific behaviour is reporting the destruction-group type ID.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

public class MapObjectDestructionGroup : MapObjectGroup
{
    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectDestructionGroup_ID;
    }
}
