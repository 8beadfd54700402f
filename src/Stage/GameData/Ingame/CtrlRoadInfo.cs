/*
 * Serializable pair of a road object name and a number.
 */
using UnityEngine;

[System.Serializable]
public class RoadObjectInformation
{
	public string m_ObjectName; 
	public int m_Num;
}
