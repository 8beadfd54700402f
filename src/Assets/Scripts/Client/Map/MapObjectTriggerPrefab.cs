/*
 * Editor-side trigger that adds a trigger radius to the base prefab data and writes it under the
 * key "bound". MapObjectTriggerPrefabData.Deserialize reads it back.
 */
using UnityEngine;

public class MapObjectTriggerPrefab : MapObjectPrefab
{
	[SerializeField]
	protected float m_TriggerBound;

	public float triggerBound
	{
		get { return m_TriggerBound; }
		set { m_TriggerBound = value; }
	}	

	public override MapObjectTypeID GetTypeID()
	{
		return MapObjectTypeID.MapObjectTriggerPrefab_ID;
	}
	
	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);
		
		writer.AddFloat("bound", m_TriggerBound);
	}
}
