/*
 * Defines the shared behaviour of a road segment component. Each segment links to the next
 * segment, can own a set of objects placed on it, and borrows its visible mesh from an object
 * pool. EnableRoadInfo spawns the pooled prefab at the segment's position, prepares the object
 * spawner and activates the GameObject. DisableRoadInfo returns the prefab to the pool, turns the
 * spawner off and deactivates the GameObject. Subclasses supply SetNextRoadPositionAndRotation and
 * may extend the virtual Serialize and Deserialize, which the static pair wraps in a "Road" node
 * that records the concrete class name.
 */
using UnityEngine;
using System;

/// <summary>
/// Marked serializable so Unity stores the next-segment link and the road objects together with the
/// owning component.
/// </summary>
[Serializable]
public class RoadInfoData
{
	[SerializeField]
	public RoadInfoBase m_NextRoadInfo;
	
	[SerializeField]
	private RoadObjects m_RoadObjects;
	
	public RoadObjects roadObjects
	{
		get { return m_RoadObjects; }
		set { m_RoadObjects = value; }
	}
	/// <summary>
	/// Drops both references. RoadInfoBase.OnDestroy calls this just before it discards the data
	/// object.
	/// </summary>
	public void OnDestroy()
	{
		m_NextRoadInfo = null;
		m_RoadObjects   = null;
	}
}

public abstract class RoadInfoBase : MonoBehaviour
{
	/// <summary>
	/// Both fields are set once, in the static constructor: the rotation that turns forward onto
	/// -right, and the one that turns forward onto right.
	/// </summary>
	protected static readonly Quaternion ms_LeftRotation;
	protected static readonly Quaternion ms_RightRotation;

	protected static readonly float MapChunkWidth = 200f;
	protected static readonly float MapChunkHeight = 200f;
	
	[SerializeField]
    public string m_RoadPrefabName;

	[SerializeField]
	protected RoadInfoData m_Data = new RoadInfoData();
	/// <summary>
	/// Filled lazily by cachedTransform the first time it is read.
	/// </summary>
	protected Transform m_CachedTransform;
	protected Transform m_RoadPrefabTr;
	protected RoadPrefabInfo m_RoadPrefabInfo;

	protected bool m_isPlayFootstep;

	protected GameObject replaceWayObject;

	private int m_CurSelectRoadPrefabInfoIndex = -1;

	[SerializeField, HideInInspector]
	protected eSoundEffectRoadFootstep m_FootstepSound;

	/// <summary>
	/// A static constructor may write static readonly fields, so SetFromToRotation can change these
	/// struct fields in place.
	/// </summary>
	static RoadInfoBase()
	{
		ms_LeftRotation.SetFromToRotation(Vector3.forward, -Vector3.right);
		ms_RightRotation.SetFromToRotation(Vector3.forward, Vector3.right);
	}
	public    Transform cachedTransform
	{
		get
		{
			if (null == m_CachedTransform)
			{
				m_CachedTransform = this.transform;
			}
			return m_CachedTransform;
		}
	}
	public    RoadPrefabInfo roadPrefabInfo
	{ get { return m_RoadPrefabInfo; } }
	public    RoadInfoBase nextRoadInfo
	{ get { return m_Data.m_NextRoadInfo; } set { m_Data.m_NextRoadInfo = value; } }

	public    string roadPrefabName
	{ get { return m_RoadPrefabName; } set { m_RoadPrefabName = value; } }


	public eSoundEffectRoadFootstep footstepSound
	{
		get { return m_FootstepSound; }
	}
	public bool isPlayFoostep
	{
		set
		{
			m_isPlayFootstep = value;
		}
		
		get
		{
			return m_isPlayFootstep;
		}
	}
	
	/// <summary>
	/// The base class keeps road objects only for the Center line type and ignores every other line
	/// type.
	/// </summary>
	public virtual void SetRoadObjects(RoadObjects roadObjects, eLineType lineType)
	{
		if (eLineType.Center == lineType)
		{
			m_Data.roadObjects = roadObjects;
		}
	}
	
	public virtual void Awake()
	{
	}
    private void OnDestroy()
    {
        m_RoadPrefabName = null;
		m_CachedTransform = null;
		m_RoadPrefabTr = null;
		m_RoadPrefabInfo = null;
		replaceWayObject = null;
		
		m_Data.OnDestroy();
		m_Data = null;
    }

	public abstract RoadInfoBase SetNextRoadPositionAndRotation(RoadPatternInfo nextRoadPatternInfo);

	public Transform PrefabTransform
	{
		get
		{
			return m_RoadPrefabTr;
		}
	}

	public virtual MapObjectSpawner GetMapObjectSpawner()
	{
		if (null != m_Data.roadObjects)
		{
			return m_Data.roadObjects.spawner;
		}
		return null;
	}
	
	public virtual float GetMapChunkHeight()
	{
		return MapChunkHeight;
	}

	/// <summary>
	/// Keeps at most one pooled prefab per segment. Any earlier instance is despawned and its
	/// Replace_Way reference is cleared, so the search below looks in the new instance.
	/// </summary>
	protected virtual void SpawnRoadPrefab()
	{
		if (null != m_RoadPrefabTr)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.RoadPool, m_RoadPrefabTr, 0.0f);
			m_RoadPrefabTr = null;
			replaceWayObject = null;
		}
		// Spawned at this segment's position and rotation with a null parent, so it does not
		// follow later moves of this transform.
		m_RoadPrefabTr = ObjectPoolManager.SpawnObject(SpawnPoolType.RoadPool, m_RoadPrefabName, cachedTransform.position, cachedTransform.rotation, (Transform) null);
		if (null == m_RoadPrefabTr)
		{
			CommonDebugLog.LogError("[RoadInfoBase.SpawnRoadPrefab] Can't Spawn Road Prefab");
			return;
		}
        
		m_RoadPrefabInfo = m_RoadPrefabTr.GetComponent<RoadPrefabInfo>();;

		if (null == replaceWayObject)
		{
			// The true argument includes inactive children. Each child named Replace_Way is
			// hidden, and if there are several, the last one found is kept.
			MeshCollider[] replaceWayObjs = m_RoadPrefabTr.GetComponentsInChildren<MeshCollider>(true);

			for (int i = 0; i < replaceWayObjs.Length; i++)
			{
				if (replaceWayObjs[i].name.Equals("Replace_Way"))
				{
					replaceWayObject = replaceWayObjs[i].gameObject;
					replaceWayObject.SetActive(false);
				}
			}
		}
		else
		{
			replaceWayObject.SetActive(false);
		}
	}

	protected void DespawnRoadPrefab()
	{
		if (null != m_RoadPrefabInfo)
		{
			m_RoadPrefabInfo = null;
		}
		
		if (null != m_RoadPrefabTr)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.RoadPool, m_RoadPrefabTr, 0.0f);
			m_RoadPrefabTr = null;
			replaceWayObject = null;
		}
	}
	
	/// <summary>
	/// The prefab is spawned first, so it exists before the spawner is prepared and the segment
	/// becomes active.
	/// </summary>
	public virtual void EnableRoadInfo()
	{
		SpawnRoadPrefab();
		RoadPatternInfo.PrepareMapObjectSpawner(GetMapObjectSpawner());
		
		this.gameObject.SetActive(true);
	}
	
	public virtual void DisableRoadInfo()
	{
		HidePassedRoad();
	}
	
	protected void HidePassedRoad()
	{
		DespawnRoadPrefab();
		
		if (null != m_Data.roadObjects)
		{
			m_Data.roadObjects.EnableSpawner(false);
		}
		
		this.gameObject.SetActive(false);
	}
	
	public virtual void OnStartRoad()
	{
	}
	public virtual bool OnReachEnd()
	{
		return true;
	}

	public virtual void OnExitRoad()
	{
	
	}

	/// <summary>
	/// Does nothing when the spawned prefab had no Replace_Way child.
	/// </summary>
	public void SetReplaceWay(bool onFlag)
	{
		if(replaceWayObject == null)
		{
			return;
		}
		
		replaceWayObject.SetActive(onFlag);
	}

	/// <summary>
	/// Plays the footstep sound only for run/walk animation messages while footsteps are enabled,
	/// and returns false in every case.
	/// </summary>
	public bool AccountMsgProcess(AccountMsg msg)
	{
		E_AccountMsgType type = msg.MsgType;
		
		if (E_AccountMsgType.char_anim_run_walk == type)
		{
			if( m_isPlayFootstep )
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_FootstepSound));
			}
		}
		
		return false;
	}
	
	public static RoadInfoBase Deserialize(SimpleTreeFileReader reader, RoadPatternInfo pattern)
	{
		reader.OpenNode("Road");
		
		GameObject roadObj = new GameObject();
		roadObj.transform.parent = pattern.transform;

		// AddComponent by name creates the type recorded in the "class" attribute. The as cast
		// yields null if that type is not a RoadInfoBase.
		RoadInfoBase infoBase = roadObj.AddComponent(reader.GetStringAttr("class")) as RoadInfoBase;

		infoBase.name = reader.GetStringAttr("name");
		infoBase.transform.position = reader.GetVector3("Position");
		// The virtual overload reads the subclass-specific fields after the name and position are
		// set.
		infoBase.Deserialize(reader);

		reader.CloseNode();
		
		return infoBase;
	}
	
	public static void Serialize(SimpleTreeFileWriter writer, RoadInfoBase road)
	{
		writer.CreateNode("Road");
        // The runtime type name is what Deserialize passes to AddComponent to rebuild the same
        // subclass.
        writer.AddStringAttr("class", road.GetType().Name);
        writer.AddStringAttr("name", road.gameObject.name);
		writer.AddVector3("Position",  road.transform.position);

		road.Serialize(writer);
		
		writer.CloseNode();
	}

	protected virtual void Deserialize(SimpleTreeFileReader reader)
	{
        m_RoadPrefabName = reader.GetString("Prefab");

		// ObjectsOnRoad tells whether a road-objects block follows; Serialize writes false when
		// the segment has no road objects.
		if (reader.GetBool("ObjectsOnRoad"))
		{
			m_Data.roadObjects = RoadObjects.Deserialize(reader, this);
		}
	}

	protected virtual void Serialize(SimpleTreeFileWriter writer)
	{
        writer.AddString("Prefab", m_RoadPrefabName);

		if (null != m_Data.roadObjects)
		{
			writer.AddBool("ObjectsOnRoad", true);
			RoadObjects.Serialize(writer, m_Data.roadObjects);
		}
		else
		{
			writer.AddBool("ObjectsOnRoad", false);
		}
	}
}
