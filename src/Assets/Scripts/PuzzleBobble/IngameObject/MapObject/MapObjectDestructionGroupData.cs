/*
 * Runtime destruction group. Spawn links each child's DestructionObstacle component back to this
 * group, and the first ProcessSlideCrash after a spawn despawns every child at once.
 */
using System.Runtime.CompilerServices;

public class MapObjectDestructionGroupData : MapObjectGroupData
{
    bool m_CrashEnable;

    /// <summary>
    /// Returns true only on the first call after Spawn; later calls return false and despawn
    /// nothing until Spawn clears m_CrashEnable.
    /// </summary>
    public bool ProcessSlideCrash(DestructionObstacle childObstacle)
    {
        if (m_CrashEnable)
            return false;

        for (int i = 0; i < m_ChildsData.Length; ++i)
        {
            m_ChildsData[i].Despawn();
        }

        m_CrashEnable = true;

        return true;
    }

	public override void Spawn()
	{
		base.Spawn();
		
		m_CrashEnable = false;

		for ( int i = 0; i < m_ChildsData.Length; ++i )
		{
			MapObjectPrefabData prefabData = m_ChildsData[i] as MapObjectPrefabData;
			if ( null != prefabData && null != prefabData.instance )
			{
				DestructionObstacle destruction = prefabData.instance.GetComponent<DestructionObstacle>();
				if ( null != destruction )
					destruction.parent = this;
			}
		}
	}
}
