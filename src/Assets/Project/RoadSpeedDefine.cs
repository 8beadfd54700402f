/*
 * A serializable pair of a road level and a line-rush value index, both defaulting to -1.
 */
using UnityEngine;

[System.Serializable]
public class RoadSpeedDefine
{
    [SerializeField]
    public int m_RoadLevel = -1;

    [SerializeField]
    public int m_LineRushValueIdx = -1;

}
