using UnityEngine;

// Face animations of the bosses (06_Data/FaceAnimationBoss), as MultipleFaceAniController does for the NPC runners.
public class BossFaceAniController : FaceAnimationBase
{
	protected static BossFaceAniController instance;
	public static BossFaceAniController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(BossFaceAniController)) as BossFaceAniController;

				if (instance == null)
				{
					instance = new GameObject("_BossFaceAniController").AddComponent<BossFaceAniController>();
				}
			}
			return instance;
		}
	}

	public Material[] ConvertSkinnedMeshToMaterial(SkinnedMeshRenderer skinnedMesh)
	{
		return SetSkinnedMaterials(skinnedMesh);
	}

	public override void ImportXML()
	{
		charType = eCharacterFaceType.BOSS;
		ImportXML_FaceAnimationData();
	}

	public void PlayFaceAnimation(Material[] faceMtInfos, string faceKey)
	{
		_PlayFaceAnimation(faceMtInfos, faceKey);
	}
}
