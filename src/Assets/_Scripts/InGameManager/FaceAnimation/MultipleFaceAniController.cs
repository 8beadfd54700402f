/*
 * Exposes face animation for MULTIPLE-type characters through a scene-wide instance, with thin
 * public wrappers over the base class's face, eye and mouth playback.
 */
using UnityEngine;


public class MultipleFaceAniController : FaceAnimationBase
{
	protected static MultipleFaceAniController instance;
	public static MultipleFaceAniController Instance
	{
		get
		{
			// Looks for an existing instance in the scene first and creates a new
			// _MultipleFaceAniController object only when none is found; the result is cached in
			// the static field.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(MultipleFaceAniController)) as MultipleFaceAniController;

				if (instance == null)
				{
					instance = new GameObject("_MultipleFaceAniController").AddComponent<MultipleFaceAniController>();
					
				}
			}
			return instance;
		}
	}
	public Material[] ConvertSkinnedMeshToMaterial(SkinnedMeshRenderer skinnedMesh)
	{
		return SetSkinnedMaterials(skinnedMesh);
	}

	public override void ImportXML ()
	{
		charType = eCharacterFaceType.MULTIPLE;
		ImportXML_FaceAnimationData();
	}

	public void PlayFaceAnimation(Material[] faceMtInfos, string faceKey)
	{
		_PlayFaceAnimation(faceMtInfos, faceKey);
	}

	public void PlayEyeAnimation(Material[] faceMtInfos, string eyeKey, int index)
	{
		_PlayEyeAnimation(faceMtInfos, eyeKey, index);
	}

	public void PlayMouthAnimation(Material[] faceMtInfos, string mouthKey, int index)
	{
		_PlayMouthAnimation(faceMtInfos, mouthKey, index);
	}
}
