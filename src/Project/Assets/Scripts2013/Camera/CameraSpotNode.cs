/*
 * Provides named anchor transforms under this object for the camera to target: two plain spots
 * (FlyDie, Front) and eight NPC spots under an "NPC_Dummy" child. Awake resolves every path in
 * SPOTNODENAMES once and caches the transforms, so GetSpotNode and GetRandomNode are only valid
 * after Awake has run. GetRandomNode picks uniformly from one of two fixed pools, and both pools
 * hand back whatever Awake cached, including a null for a path with no matching child.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraSpotNode : MonoBehaviour
{
	public enum NODETYPE
	{
		FlyDie = 0,	
		Front,	
		
		NPC_Left_0,
		NPC_Left_1,
		NPC_Left_2,
		NPC_Left_3,
		NPC_Right_0,
		NPC_Right_1,
		NPC_Right_2,
		NPC_Right_3,
	}

	/// <summary>
	/// Pool used by GetRandomNode(false); the NPC types are kept out of it.
	/// </summary>
	private static NODETYPE[] SPOTNODETYPES = new NODETYPE[]
	{
		NODETYPE.FlyDie,
		NODETYPE.Front,
	};

	private static NODETYPE[] SPOTNPCNODETYPES = new NODETYPE[]
	{
		NODETYPE.NPC_Left_0, 
		NODETYPE.NPC_Left_1,
		NODETYPE.NPC_Left_2,
		NODETYPE.NPC_Left_3,
		NODETYPE.NPC_Right_0,
		NODETYPE.NPC_Right_1,
		NODETYPE.NPC_Right_2,
		NODETYPE.NPC_Right_3,
	};

	/// <summary>
	/// Paths are relative to this transform; a "/" path is searched through the named child.
	/// </summary>
	private static Dictionary<NODETYPE, string> SPOTNODENAMES = new Dictionary<NODETYPE, string>()
	{
		{ NODETYPE.FlyDie,		"D_FlyDie" },
		{ NODETYPE.Front,		"D_Front" },
		
		{ NODETYPE.NPC_Left_0, 	"NPC_Dummy/D_Left_0" },
		{ NODETYPE.NPC_Left_1, 	"NPC_Dummy/D_Left_1" },
		{ NODETYPE.NPC_Left_2, 	"NPC_Dummy/D_Left_2" },
		{ NODETYPE.NPC_Left_3, 	"NPC_Dummy/D_Left_3" },
		{ NODETYPE.NPC_Right_0, "NPC_Dummy/D_Right_0" },
		{ NODETYPE.NPC_Right_1, "NPC_Dummy/D_Right_1" },
		{ NODETYPE.NPC_Right_2, "NPC_Dummy/D_Right_2" },
		{ NODETYPE.NPC_Right_3, "NPC_Dummy/D_Right_3" },
	};

	private Dictionary<NODETYPE, Transform> spotNodes;

	void Awake()
	{
		spotNodes = new Dictionary<NODETYPE, Transform>();
		Transform xform;
		// Every NODETYPE value has an entry here, so GetSpotNode never misses a key; a path that
		// transform.Find cannot resolve is stored as null rather than skipped.
		foreach(KeyValuePair<NODETYPE, string> keyvalue in SPOTNODENAMES)
		{
			xform = transform.Find(keyvalue.Value);
			spotNodes.Add(keyvalue.Key, xform);
		}
	}

	public Transform GetSpotNode(NODETYPE type)
	{
		return spotNodes[type];
	}

	public Transform GetRandomNode(bool npc)
	{
		if(npc == true)
		{
			// Integer Random.Range excludes its upper bound, so with 8 entries the index is 0 to 7
			// and every NPC spot can be chosen.
			NODETYPE nodes = SPOTNPCNODETYPES[Random.Range(0, SPOTNPCNODETYPES.Length)];
			return GetSpotNode(nodes);
		}
		else
		{
			NODETYPE nodes = SPOTNODETYPES[Random.Range(0, SPOTNODETYPES.Length)];
			return GetSpotNode(nodes);
		}
	}
}
