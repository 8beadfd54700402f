/*
 * A road pattern: a GameObject holding a singly linked chain of road pieces that starts at
 * startRoadInfo, plus a level and a type. Loading reads a class name, creates a component of that
 * type, and links each child road node in file order; saving walks the chain in the same order. A
 * static spawner manager shared by all patterns queues map object spawners, and each spawner's
 * finish callback starts the next.
 */
using UnityEngine;

public class RoadPatternInfo : MonoBehaviour
{
	/// <summary>
	/// Being static, the spawner queue is shared by all patterns and is not tied to any single one.
	/// </summary>
	private static MapObjSpawnerMgr m_SpawnerMgr = new MapObjSpawnerMgr();
	
	[SerializeField]
	private int m_RoadPatternLevel;
	
	protected Transform m_CachedTransform;
	
	[SerializeField]
	protected RoadInfoBase m_StartRoadInfo;
	
	[SerializeField]
	protected RoadPatternType m_RoadPatternType;
	
	public Transform cachedTransform
	{
		get
		{
			// Filled lazily so the property also works if it is read before Awake runs.
			if (null == m_CachedTransform)
			{
				m_CachedTransform = this.transform;
			}
			return m_CachedTransform;
		}
	}
	
	public int roadPatternLevel
	{ get { return m_RoadPatternLevel; } set { m_RoadPatternLevel = value; } }
	public RoadPatternType roadPatternType
	{ get { return m_RoadPatternType; } set { m_RoadPatternType = value; } }
	public RoadInfoBase startRoadInfo
	{ get { return m_StartRoadInfo; } set { m_StartRoadInfo = value; } }

	public static MapObjSpawnerMgr spawnerMgr
	{ get { return m_SpawnerMgr; } }
	
    private static void PlayMapObjectSpawner()
	{
		m_SpawnerMgr.PlayNextSpawner();
	}
	
	public virtual void Awake()
	{
		m_CachedTransform = this.transform;
	}
	public virtual void Initialize()
	{
	}
	public virtual void Reset()
	{
	}
	
	public virtual void OnEnable()
	{
	}
	public virtual void OnDisable()
	{
	}
	
	public static void PrepareMapObjectSpawner(MapObjectSpawner spawner)
	{
		if (spawner)
		{
			// When this spawner finishes, the manager plays the next queued spawner.
			spawner.onFinishSpawn = RoadPatternInfo.PlayMapObjectSpawner;
			m_SpawnerMgr.AddSpawner(spawner);
		}
	}
	
	public virtual void CleanupInformation()
	{
		// Disables the start road, then follows the nextRoadInfo links until a null link ends the
		// chain.
		if (m_StartRoadInfo)
		{
			m_StartRoadInfo.DisableRoadInfo();
			
			RoadInfoBase roadInfo = m_StartRoadInfo.nextRoadInfo;
			while (roadInfo)
			{
				roadInfo.DisableRoadInfo();
				roadInfo = roadInfo.nextRoadInfo;
			}
		}
	}

	public virtual void StartRoadPatternInfo(bool firstRoad)
	{

	}

	private void InitAllRoads()
	{
		// Passing true includes inactive children, so every road piece under the pattern is
		// deactivated.
		RoadInfoBase[] roads = this.transform.GetComponentsInChildren<RoadInfoBase>(true);

		foreach(RoadInfoBase roadTr in roads)
		{
			roadTr.gameObject.SetActive(false);
		}
	}
	public virtual void EnableRoadPattern()
	{
		this.gameObject.SetActive(true);
	}
	
	public virtual void DisableRoadPattern()
	{
		this.gameObject.SetActive(false);
	}
		
	public static RoadPatternInfo Deserialize(SimpleTreeFileReader reader, RoadPatternMgr patternManager)
	{
		reader.OpenNode("Pattern");
		
		GameObject patternObj = new GameObject();
		patternObj.transform.parent = patternManager.transform;
		patternObj.transform.localPosition = Vector3.zero;

		// The component type comes from the saved class name, so a subclass written by Serialize
		// loads back as that subclass.
		RoadPatternInfo patternInfo = patternObj.AddComponent(reader.GetStringAttr("class")) as RoadPatternInfo;
		patternInfo.name = reader.GetStringAttr("name");
		
		patternInfo.Deserialize(reader);
		
		reader.CloseNode();
		
		return patternInfo;
	}
	
	public static void Serialize(SimpleTreeFileWriter writer, RoadPatternInfo pattern)
	{
		writer.CreateNode("Pattern");
		
		writer.AddStringAttr("class", pattern.GetType().Name);
        writer.AddStringAttr("name", pattern.gameObject.name);
		
		pattern.Serialize(writer);
		
		writer.CloseNode();
	}
	
	protected virtual void Deserialize(SimpleTreeFileReader reader)
	{
		m_RoadPatternLevel = reader.GetInt("level");		
		m_RoadPatternType = (RoadPatternType)(reader.GetByte("type"));
		
		reader.OpenNode("Roads");

		RoadInfoBase currentRoad = null;
		// The first child becomes the chain head and each later one is appended to the previous,
		// so the chain keeps file order. With no children, m_StartRoadInfo keeps its prior value.
		for (int i = 0; i < reader.GetChildCount(); i++)
		{
			if (0 == i)
			{
				m_StartRoadInfo = currentRoad = RoadInfoBase.Deserialize(reader, this);
			}
			else
			{
				currentRoad.nextRoadInfo = RoadInfoBase.Deserialize(reader, this);
				currentRoad = currentRoad.nextRoadInfo;
			}
		}
		
		reader.CloseNode();
	}
	
	protected virtual void Serialize(SimpleTreeFileWriter writer)
	{
		writer.AddInt("level", m_RoadPatternLevel);
		writer.AddByte("type", (byte)m_RoadPatternType);

		writer.CreateNode("Roads");

		// Writes the chain from head to tail, in the same order Deserialize links it.
		for (RoadInfoBase right = m_StartRoadInfo; right != null; right = right.nextRoadInfo)
		{
			RoadInfoBase.Serialize(writer, right);
		}
		
		writer.CloseNode();
	}
}
