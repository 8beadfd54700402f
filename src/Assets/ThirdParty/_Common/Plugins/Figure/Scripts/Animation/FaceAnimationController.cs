/*
 * Singleton that passes a skinned mesh to FaceAnimationBase.SetSkinnedMaterials and returns its
 * material array.
 */
using UnityEngine;

public class FaceAnimationController : GameObjectSingleton<FaceAnimationController> {
	public Material[] ConvertSkinnedMeshToMaterial(SkinnedMeshRenderer skinnedMesh) {
		return FaceAnimationBase.SetSkinnedMaterials(skinnedMesh);
	}
}
