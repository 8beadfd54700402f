/*
 * Holds which collider side an obstacle checks and saves it as one byte under the key SideCheck
 * after the base prefab fields, the key the matching data class reads back.
 */
using UnityEngine;

public class MapObjectObstaclePrefab : MapObjectPrefab {
	[SerializeField]
	[HideInInspector]
	ColliderSideType m_SideCheck = ColliderSideType.FrontSide;

	public ColliderSideType sideCheck
	{
		get { return m_SideCheck; }
		set { m_SideCheck = value; }
	}

	public override MapObjectTypeID GetTypeID()
	{
		return MapObjectTypeID.MapObjectObstaclePrefab_ID;
	}

	public void SetColliderSide( ColliderSideType sideType ){
		m_SideCheck = sideType;
	}

	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);
		
		writer.AddByte( "SideCheck", (byte)m_SideCheck );
	}
}
