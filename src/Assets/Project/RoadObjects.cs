/*
 * Holds the object spawner attached to a road, and is saved as a named node. The static
 * Deserialize creates the GameObject as a child of the road and links it to that road. The
 * instance Deserialize then adds a spawner, which stays disabled until EnableSpawner turns it on.
 */
using UnityEngine;


public class RoadObjects : MonoBehaviour
{
    [SerializeField]
	private MapObjectSpawner m_Spawner;

    public RoadInfoBase parentRoad
    {
        get;
        set;
    }
	
	public MapObjectSpawner spawner
    {
		get { return m_Spawner; }
        set { m_Spawner = value; }
    }
	
	public void EnableSpawner(bool enable)
	{
		if (m_Spawner)
		{
			m_Spawner.enabled = enable;
		}
	}
	
	public static RoadObjects Deserialize(SimpleTreeFileReader reader, RoadInfoBase road)
    {
		reader.OpenNode("RoadObjects");

        GameObject roadObjs = new GameObject(reader.GetStringAttr("name"));
        // Parenting to the road and zeroing the position keeps spawned objects relative to the
        // road's origin.
        roadObjs.transform.parent = road.transform;
        roadObjs.transform.localPosition = Vector3.zero;

		RoadObjects roads = roadObjs.AddComponent<RoadObjects>();
        // parentRoad is set before the instance Deserialize runs, so the link exists while the
        // spawner loads.
        roads.parentRoad = road;
		roads.Deserialize(reader);
		
		reader.CloseNode();
		
        return roads;
    }
	
	public static void Serialize(SimpleTreeFileWriter writer, RoadObjects roadObjs)
    {
		writer.CreateNode("RoadObjects");
		
		if (roadObjs == null)
		{
			return;
		}
		
		writer.AddStringAttr("name", roadObjs.name);

		roadObjs.Serialize(writer);
		
		writer.CloseNode();
    }

	protected virtual void Deserialize(SimpleTreeFileReader reader)
	{
		m_Spawner = gameObject.AddComponent<MapObjectSpawner>();
		m_Spawner.parentObjectGroup = this;
		m_Spawner.Deserialize(reader);
		m_Spawner.enabled = false;
	}

    protected virtual void Serialize(SimpleTreeFileWriter writer)
	{
		m_Spawner.Serialize(writer);
    }
};
