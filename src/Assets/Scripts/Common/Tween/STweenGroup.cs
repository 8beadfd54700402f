using UnityEngine;

// Starts together every tween on this object and its children
public class STweenGroup : MonoBehaviour
{
	public void Begin()
	{
		foreach (STween tween in GetComponentsInChildren<STween>(true))
		{
			tween.Begin();
		}
	}
}
