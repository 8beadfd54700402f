/*
 * Holds one road segment's map objects and spawns them in array order as the player comes near. A
 * saved index lets each pass handle each object at most once. Every frame, Update spawns within
 * the near range. When the index reaches the end, Update disables the component and fires the
 * one-shot finish callback. Data comes in through Deserialize, while Serialize writes the
 * editor-side file list under the same node names.
 */
using UnityEngine;

public class MapObjectSpawner : MonoBehaviour
{
	[SerializeField]
	eLineType m_LineType = eLineType.Center;

	public RoadObjects parentObjectGroup{get;set;}

	[SerializeField]
	MapObjectFile[] m_SortedFiles;
	MapObjectData[] m_SortedFilesData;

	int m_iListIndex;
	public System.Action onFinishSpawn;

	/// <summary>
	/// Both limits are squared distances (40000 and 22500), so they compare directly with squared
	/// offsets and no square root is needed.
	/// </summary>
	public const float SPAWN_DIST_FAR = 200.0f * 200.0f;
	public const float SPAWN_DIST_NEAR = 150.0f * 150.0f;

	void OnDisable()
	{
		m_iListIndex = 0;
	}

	void Update()
	{
		// SpawnObjects returns false only when the list is missing or was already exhausted on
		// entry. So the component disables on the frame after the last object spawns.
		if(SpawnObjects(10000, 0.0f, SPAWN_DIST_NEAR) == false)
		{
			enabled = false;
			if(onFinishSpawn != null)
			{
				onFinishSpawn();
				// Cleared after the call so that the callback fires once, even if the component is
				// enabled again.
				onFinishSpawn = null;
			}
		}
	}

	public void ClearIndex()
	{
		m_iListIndex = 0;
	}

	public void TrySpawnOnStart(float skipDist, bool spawnFar)
	{
		SpawnObjects(10000, skipDist, spawnFar ? SPAWN_DIST_FAR : SPAWN_DIST_NEAR);
	}

	public void CheckHealingItem()
	{
		if(m_SortedFilesData == null || m_SortedFilesData.Length <= 0)
			return;

		int count = m_SortedFilesData.Length;
		for(int i = 0; i < count; ++i)
		{
			MapObjectData data = m_SortedFilesData[i];
			MapObjectPrefabData pfData = data as MapObjectPrefabData;
			if(pfData != null)
			{
				if(pfData.prefabInfo.name.Equals("O_IT_0017") == true)
				{
					Vector3 healingPos = data.GetWorldPosition(this.transform.rotation, this.transform.position);
					EventManager.InvokeEvent(EventManager.EVENTTYPE.HealingItemSpawn, (EventParam)true, (EventParam)healingPos);
					InGameParameters.UpdateHealingPosition();
				} 
            }
        }
    }

    public virtual void Deserialize(SimpleTreeFileReader reader)
    {
        reader.OpenNode("MapObjectSpawner");

        m_LineType = (eLineType)reader.GetByte("LaneType");

        reader.OpenNode("MapObjects");
        // The array size comes from the child count. Serialize makes that count equal to the
        // number of non-null files, because null slots write no child.
        m_SortedFilesData = new MapObjectData[reader.GetChildCount()];
        for (int i = 0; i < reader.GetChildCount(); i++)
        {
            m_SortedFilesData[i] = MapObjectData.Deserialize(reader, parentObjectGroup);
        }
        reader.CloseNode();

        reader.CloseNode();
    }

    public virtual void Serialize(SimpleTreeFileWriter writer)
    {
        writer.CreateNode("MapObjectSpawner");

        writer.AddByte("LaneType", (byte)m_LineType);

        writer.CreateNode("MapObjects");
        for (int i = 0; i < m_SortedFiles.Length; i++)
        {
            var file = m_SortedFiles[i];
            if (file == null)
                continue;

            MapObjectFile.Serialize(writer, file);
        }
        writer.CloseNode();     //MapObjects	

        writer.CloseNode();     //MapObjectSpawner
    }


    bool SpawnObjects(int count = 10000, float minDist = 0.0f, float spawnDist = SPAWN_DIST_NEAR)
    {
        if (m_SortedFilesData == null || m_iListIndex >= m_SortedFilesData.Length)
        {
            return false;
        }

        while (count > 0 && m_iListIndex < m_SortedFilesData.Length)
        {
            MapObjectData mapObjectData = m_SortedFilesData[m_iListIndex];

            mapObjectData.SetWorldTransform(this.transform.rotation, this.transform.position);

            Vector3 charRltPos = PlayerController.BaseTransform.InverseTransformPoint(mapObjectData.worldPosition);
            // Offsets are taken in the player's local frame and ignore height. An object out of
            // range ends the pass without advancing the index, so it is retried on a later call
            // and the entries after it are not checked until then. Example with the near range:
            // local (30, y, 140) gives 20500, which is under 22500, so it spawns; (0, y, 160)
            // gives 25600, so the pass stops.
            if (charRltPos.z * charRltPos.z + charRltPos.x * charRltPos.x > spawnDist)
                break;

            // Objects nearer than minDist are passed over, but the index still advances, so this
            // pass never spawns them.
            if (charRltPos.z * charRltPos.z + charRltPos.x * charRltPos.x >= minDist * minDist)
            {
                mapObjectData.Spawn();

                RoadPatternInfo.spawnerMgr.RegistSpawnObject(mapObjectData);
            }
            count--;
            m_iListIndex++;
        }

        return true;
    }
}
