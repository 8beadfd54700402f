/*
 * Collects this object's direct children on Awake, hides them, and hands them out one at a time in
 * child order. Once all have been handed out, GetNextObstacle returns null, and nothing rewinds
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleInfo : MonoBehaviour
{
	private List<GameObject> m_ObstacleList = new List<GameObject>();
	
	/// <summary>
	/// A struct enumerator held in a non-readonly field, so MoveNext advances this stored copy;
	/// changing the list after Awake makes the next MoveNext throw.
	/// </summary>
	private List<GameObject>.Enumerator ListEnumerator;
	
	public int m_NumObstacle;
	
	public int Count
	{
		get
		{
			return m_ObstacleList.Count;
		}
	}
	
	//----------------------------------------
	// MonoBehaviour functions
	//----------------------------------------
	
	private void Awake()
	{
		Transform tempTrans = null;
		for (int i=0; i < transform.childCount; ++i)
		{
			tempTrans = transform.GetChild(i);
			
			if ( null != tempTrans )
			{
				m_ObstacleList.Add(tempTrans.gameObject);
				tempTrans.gameObject.SetActive(false);
			}
		}
		
		ListEnumerator = m_ObstacleList.GetEnumerator();
		
		m_NumObstacle = m_ObstacleList.Count;
	}
	
	public GameObject GetNextObstacle()
	{
		if (ListEnumerator.MoveNext())
		{
			return ListEnumerator.Current;
		}
		else
		{
			return null;
		}
	}
	
	private void OnDestroy()
	{
		m_ObstacleList.Clear();
	}
}
