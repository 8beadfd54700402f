/*
 * Runtime group of child map objects read from the "Childs" node. Transforms, spawning, despawning
 * and handler callbacks fan out to every child. Children's world transforms follow the group's, so
 * moving or rotating the group carries them along. The group counts as out of camera only when
 * every child is. It is destroyable only when it is not NoCrash and no non-null child refuses, and
 * its player distance is the nearest child's.
 */
using UnityEngine;

public class MapObjectGroupData : MapObjectData
{
    protected MapObjectData[] m_ChildsData;

    //////////////////////////////////////////////////////////////////////
    public MapObjectData[] childsData
    {
        get { return m_ChildsData; }
        private set { m_ChildsData = value; }
    }

    /// <summary>
    /// Children are recomputed from their local offsets using the group's new rotation and current
    /// world position.
    /// </summary>
    public override void SetWorldRotation(Quaternion rot)
    {
        base.SetWorldRotation(rot);
        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            m_ChildsData[i].SetWorldTransform(this.worldRotation, this.worldPosition);
        }
    }

    public override void SetWorldPosition(Vector3 pos)
    {
        // The delta is taken before the base overwrites worldPosition. Moving from (0,0,10) to
        // (0,0,12) gives (0,0,2), so a child at (1,0,10) goes to (1,0,12).
        var moveDelta = pos - worldPosition;
        base.SetWorldPosition(pos);
        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            Vector3 newPos = m_ChildsData[i].worldPosition + moveDelta;
            m_ChildsData[i].SetWorldPosition(newPos);
        }
    }

    public override void SetWorldTransform(Quaternion rot, Vector3 pos)
    {
        base.SetWorldTransform(rot, pos);

        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            m_ChildsData[i].SetWorldTransform(worldRotation, worldPosition);
        }
    }

    //////////////////////////////////////////////////////////////////////
    //override function
    public override bool CheckSighOutOfCamera()
    {
        // &= does not short-circuit, so every child's check runs, and each may despawn its own
        // item, even after one child has reported visible.
        bool outAllSide = true;
        for (int i = 0; i < m_ChildsData.Length; i++) 
        {
            outAllSide &= m_ChildsData[i].CheckSighOutOfCamera();
        }

        return outAllSide;
    }
    //no crash
    public override float GetDistFromPlayerToTarget()
    {
        // With no non-null children this stays float.MaxValue.
        float distMin = float.MaxValue;
        float tempDist;
        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            if (m_ChildsData[i] != null)
            {
                tempDist = m_ChildsData[i].GetDistFromPlayerToTarget();
                if (distMin > tempDist)
                {
                    distMin = tempDist;
                }
            }
        }
        return distMin;
    }

    public override bool isCanDestroy()
    {
        if (NoCrashFlag == true)
        {
            return false;
        }
        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            if (m_ChildsData[i] != null && false == m_ChildsData[i].isCanDestroy())
            {
                return false;
            }
        }
        return true;
    }

    public override void Spawn()
    {
        base.Spawn();
        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            m_ChildsData[i].Spawn();
        }
    }

    public override void Despawn()
    {
        base.Despawn();

        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            m_ChildsData[i].Despawn();
        }
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        reader.OpenNode("Childs");
        // Children are read with a null parent, so any child that needs a road, such as a
        // follow-path object, skips its waypoint setup on Spawn.
        m_ChildsData = new MapObjectData[reader.GetChildCount()];
        for (int i = 0; i < reader.GetChildCount(); i++)
        {
            m_ChildsData[i] = MapObjectData.Deserialize(reader, null);
        }
        reader.CloseNode();
    }

    public override void OnActiveByHandler()
    {
        if (null == m_ChildsData)
        {
            return;
        }

        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            if (null != m_ChildsData[i])
            {
                m_ChildsData[i].OnActiveByHandler();
            }
        }
    }

    public override void OnDeactiveByHandler()
    {
        if (null == m_ChildsData)
        {
            return;
        }

        for (int i = 0; i < m_ChildsData.Length; i++)
        {
            if (null != m_ChildsData[i])
            {
                m_ChildsData[i].OnDeactiveByHandler();
            }
        }
    }
}
