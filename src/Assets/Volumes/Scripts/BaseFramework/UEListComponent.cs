using UnityEngine;

// Base of a list row made by UEListContainer; rows override Start/Update for their own refresh.
public class UEListComponent : MonoBehaviour
{
	// The row's index in the whole list, set by the container before the row's callback.
	public int TotalIndex { get; set; }

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}
}
