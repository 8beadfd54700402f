/*
 * Base MonoBehaviour for map objects placed in the editor and saved to the tree file that
 * MapObjectData loads. Static Serialize wraps each object in a "MapObject" node. Its "type" and
 * "NoCrash" attributes are what the loader reads first. The virtual Serialize then writes local
 * position, rotation and any subclass fields.
 */
using UnityEngine;

public abstract class MapObjectFile : MonoBehaviour
{
    protected Transform m_CachedTransform;
    protected bool m_IsActive;
    protected bool m_IsDynamicObject;
    [HideInInspector]
    [SerializeField]
    protected float m_Distance;

    [SerializeField]
    protected bool NoCrashFlag = false;

    public RoadObjects parentRoadObjects { get; set; }
    public Transform cachedTransform
    {
        get
        {
            // The transform is looked up on first access and reused afterwards.
            if(null == m_CachedTransform)
            {
                m_CachedTransform = transform;
            }  
            return m_CachedTransform;
        } 
    }

    public bool isActive
    {
        get { return m_IsActive; }
    }

    public bool isDynamicObject
    {
        get { return m_IsDynamicObject; }
        set { m_IsDynamicObject = value; }
    }

    public float distance
    {
        get { return m_Distance; }
        set { m_Distance = value; }
    }

    public void Clone(MapObjectFile original)
    {
        // Only the parent is copied from the original; position and other fields are untouched.
        cachedTransform.parent = original.transform.parent;
    }

    public virtual void OnDrawGizmosSelected()
    {
    }

    public virtual void OnDrawGizmos()
    {
    }

    public virtual MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectFile_ID;
    }

    public static void Serialize(SimpleTreeFileWriter writer, MapObjectFile of)
    {
        writer.CreateNode("MapObject");
        // The base id MapObjectFile_ID has no case in MapObjectGenerator, so only subclasses that
        // override GetTypeID load back.
        writer.AddSIntAttr("type", (short)of.GetTypeID());
        writer.AddBoolAttr("NoCrash", of.NoCrashFlag);
        of.Serialize(writer);
        writer.CloseNode();
    }

    protected virtual void Serialize(SimpleTreeFileWriter writer)
    {
        writer.AddVector3("Position", transform.localPosition);
        writer.AddQuaternion("Rotation", transform.localRotation);
     }
}
