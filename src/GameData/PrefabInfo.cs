/*
 * Keeps a pooled prefab's name and pool type and saves them as a PrefabInfo node, storing the name
 * as its PrefabIdMap id.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PrefabInfo
{
	public string name;
	public SpawnPoolType poolType;

	/// <summary>
	/// Must be filled before Serialize or Deserialize, which both look names up in it.
	/// </summary>
	public static Dictionary<int, string> PrefabIdMap = null;
	
	#region ICloneable Impls

	public void Clone(PrefabInfo original)
	{
		this.name = original.name;
		this.poolType = original.poolType;	
	}

	#endregion
	
	#region IDestroyable Impls

	public void OnDestroy()
	{
		this.name = null;
	}

	#endregion


	#region ISerializer Impls
	
	public void Deserialize(SimpleTreeFileReader reader)
	{
		reader.OpenNode("PrefabInfo");

		this.poolType = (SpawnPoolType)reader.GetByteAttr("type");
		
		int id = reader.GetIntAttr("id");
		this.name = (id < 0) ? string.Empty : PrefabIdMap[id];
		
		reader.CloseNode();
	}
	
	public void Serialize(SimpleTreeFileWriter writer)
	{
		writer.CreateNode("PrefabInfo");
		
		writer.AddByteAttr("type", (byte)this.poolType);
		
		int id = -1;
		// Looks up the id by value; a name not in the map stays -1, which Deserialize reads back
		// as an empty name.
		foreach (KeyValuePair<int, string> kv in PrefabIdMap)
		{
			if (kv.Value == this.name)
			{
				id = kv.Key;
				break;
			}
		}
		
		writer.AddIntAttr("id", id);
		
		writer.CloseNode();
	}
	
	#endregion
}
