/*
 * Filters trigger enter and exit events down to colliders tagged Player.
 */
using UnityEngine;

public class TwoSideRoadTrigger : MonoBehaviour
{
	private void Awake()
	{
		
	}
	
	private void OnTriggerEnter(Collider kCollider)
	{
		if (kCollider.CompareTag("Player"))
		{
		}
	}
	
	private void OnTriggerExit(Collider kCollider)
	{
		if (kCollider.CompareTag("Player"))
		{
		}
	}
}
