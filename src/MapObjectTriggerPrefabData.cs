/*
 * Runtime trigger data that tests whether the player is within a radius of the trigger's world
 * position. Triggers tied to a named prefab use full 3D distance; all others ignore height. It
 * also reads the radius saved by the editor and can play a drop effect.
 */
using UnityEngine;

public class MapObjectTriggerPrefabData : MapObjectPrefabData
{
	private static readonly string m_SpawnObjectFXName = "E_Item_drop_00";

	public float	triggerBound { get; set; }
	public bool		triggerEnable { get; set; }

	public bool isPrefabTrigger
	{
		get { return (prefabInfo != null && prefabInfo.name.Length > 0); }
	}

	static private bool IsPlayerEnter_IgnoreHeight(MapObjectTriggerPrefabData mapObjectTriggerPrefab)
	{
		Vector2 subPos = new Vector2(PlayerController.CharTransform.position.x - mapObjectTriggerPrefab.worldPosition.x, 
									 PlayerController.CharTransform.position.z - mapObjectTriggerPrefab.worldPosition.z);

		// Squared lengths are compared with the squared radius, and the test is strict. Example: a
		// radius of 3 and a horizontal offset of (2, 2) give 8 < 9, so the player counts as inside
		// even when 2 units higher; the full 3D check would give 12 and fail.
		float sqrtLen = subPos.x * subPos.x + subPos.y * subPos.y; 

		return (sqrtLen < mapObjectTriggerPrefab.triggerBound * mapObjectTriggerPrefab.triggerBound);
	}

	
	static private bool IsPlayerEnter_FullCalc(MapObjectTriggerPrefabData mapObjectTriggerPrefab)
	{
		Vector3 subPos = PlayerController.CharTransform.position - mapObjectTriggerPrefab.worldPosition;

		float sqrtLen = subPos.x * subPos.x + subPos.y * subPos.y + subPos.z * subPos.z;

		return (sqrtLen < mapObjectTriggerPrefab.triggerBound * mapObjectTriggerPrefab.triggerBound);
	}
	
	public bool IsPlayerEnter()
	{
		if(this.isPrefabTrigger == true)
		{
			return IsPlayerEnter_FullCalc(this); 
		}
		else
		{
			return IsPlayerEnter_IgnoreHeight(this);
		}
	}	

	public void SpawnFX(Vector3 position, Quaternion rotation)
	{
		if (prefabInfo != null)
		{
			Transform obj = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, m_SpawnObjectFXName, position, rotation);
			if (obj)
			{
				ObjectPoolManager.PlayParticle(obj, 0.0f);
			}
		}
	}
	
	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		base.Deserialize(reader);

		this.triggerBound = reader.GetFloat("bound");
	}	
	
	
	public override bool isCanDestroy()
	{
		return false;	
	}
}
