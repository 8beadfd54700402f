/*
 * Draws a red wire box in the editor at the bounds of the first SkinnedMeshRenderer found under
 * this transform.
 */
using UnityEngine;

public class SkinnedMeshGizmos : MonoBehaviour
{
	private SkinnedMeshRenderer skinnedMesh;
	
	private void OnDrawGizmos()
	{
		if (!skinnedMesh)
		{
			// The lookup is cached once found; while none is found, it is retried on each draw.
			skinnedMesh = CommonUtil.GetFirstComponent<SkinnedMeshRenderer>(transform);
			if (!skinnedMesh)
			{
				return;
			}
		}
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(skinnedMesh.bounds.center, skinnedMesh.bounds.extents);
	}
}
