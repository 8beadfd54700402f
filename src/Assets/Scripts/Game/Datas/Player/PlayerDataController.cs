/*
 * Prepares the player's character for a run. The first call to Initialize loads one hidden model
 * per runner slot, and later calls reuse that list. It then shows the model whose id matches the
 * current runner and parents it under the player's rigidbody. After that it caches the neck bone,
 * capsule collider, effect nodes, renderer and head/body objects for other code to read.
 * Initialize must run before the other members, since it is the only place that sets jumpPlayer,
 * charCtrl and collider.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a runner item id with that runner's preloaded model transform.
/// </summary>
class RunnerInfo
{
	int itemId;
	Transform tf;

	public RunnerInfo(int itemId, Transform transform)
	{
		this.itemId = itemId;
		this.tf = transform;
	}

	public Transform Transform
	{
		get
		{
			return tf;
		}
	}

	public int ItemId
	{
		get
		{
			return itemId;
		}
	}
}

public class PlayerDataController
{
	public GameObject revivalEffect = null;
	public GameObject bodyObject = null;
	public GameObject headObject = null;
	
	public Transform charCtrl = null;
	public Transform fxCenter = null;
	public Transform charNeck = null;
	public Dictionary<int, Transform> dicFXNode = new Dictionary<int, Transform>();
	public SkinnedMeshRenderer charRenderer = null;
	/// <summary>
	/// 충돌 체크를 위한 캡슐 콜라이더
	/// </summary>
	public CapsuleCollider collider = null;

	// slot runner는 캐릭터들이 교체되기 때문에 미리 로딩해 놓는다.
	List<RunnerInfo> runnerInfos;

	public Transform CharTransform{ get { return charCtrl; } }

	Rigidbody jumpPlayer;
	public Rigidbody Rigidbody { get { return jumpPlayer; } }
	public Transform RigidbodyTransform { get { return jumpPlayer.transform; } }

	public void Destroy()
	{
	}

	/// <summary>
	/// Level에 Asset에 들어있는 데이터로 정보 구성
	/// </summary>
	public void Initialize()
	{
		if ( runnerInfos == null)
		{
			runnerInfos = new List<RunnerInfo>();

			// 선택된 내 러너정보
			foreach (LRCharacter lrCharacter in InGameParameters.RunnerList) {

				if (lrCharacter == null) {
					// An empty slot still gets an entry, with id 999999 and no transform, so the
					// list keeps one entry per slot.
					runnerInfos.Add(new RunnerInfo(999999, null));
					continue;
				}

				GameObject resObj = CommonPath.GetCharacterRes(lrCharacter.itemId, true);

				// Every loaded model starts hidden with its collider off; only the selected runner
				// is shown below.
				resObj.SetActive(false);
				resObj.collider.enabled = false;

				runnerInfos.Add(new RunnerInfo(lrCharacter.itemId, resObj.transform));
			}
		}
		
		// 캐릭터 컨트롤러 설정
		if (charCtrl != null)
		{
			// Hides the model from an earlier call before switching runners.
			charCtrl.gameObject.SetActive(false);
		}

		// Every entry with a matching id is shown, but charCtrl ends as the last match.
		foreach (RunnerInfo nTmp in runnerInfos)
		{
			if (nTmp.ItemId == InGameParameters.Runner.itemId)
			{
				charCtrl = nTmp.Transform;
				
				charCtrl.gameObject.SetActive(true);
			}
		}

		jumpPlayer = GameObjectSingleton<PlayerController>.Instance.transform.FindChild("Rigidbody").GetComponent<Rigidbody>();
	
		// Once parented with a zero local pose, the model moves with the physics body.
		charCtrl.parent = jumpPlayer.transform;
		charCtrl.localPosition = Vector3.zero;
		charCtrl.localEulerAngles = Vector3.zero;

		// 캐릭터 본 설정
		charNeck = charCtrl.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck");

		// 캐릭터 충돌체 설정
		collider = charCtrl.collider as CapsuleCollider;
		collider.tag = TagsManager.PlayerTag;
		// The collider stays off until SetColliderEnable(true) is called.
		collider.enabled = false;
		
		// 캐릭터 노드 설정
		fxCenter = charCtrl.FindChild(FXNodeKeyConvStr.Get(eFXNodeKey.D_Center));
		if ( fxCenter == null)
		{
            // Creates an empty node at the character's origin when the model has none, so fxCenter
            // is set after this step.
            fxCenter = new GameObject(FXNodeKeyConvStr.Get(eFXNodeKey.D_Center)).transform;
			fxCenter.parent = charCtrl;
			fxCenter.localPosition = Vector3.zero;
			fxCenter.localRotation = Quaternion.identity;
		}

		SkinnedMeshRenderer[] l_renderers = charCtrl.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		if (l_renderers != null && l_renderers.Length > 0)
		{
			charRenderer = l_renderers[0];
		}

		dicFXNode.Clear();
		// Looks up enum values 1 to 14 by name; a missing node gets no key, so GetFXNode returns
		// null for it.
		for (int i = 1; i < 15; ++i)
		{
			eFXNodeKey l_key = (eFXNodeKey)i;
			GameObject l_node = CommonUtil.FindChildGameObject(charCtrl.gameObject, FXNodeKeyConvStr.Get(l_key), false);
			
			if (dicFXNode.ContainsKey(i) == true)
			{
				dicFXNode.Clear();
				i = 1;
				continue;
			}
			if (l_node != null)
			{
				dicFXNode.Add(i, l_node.transform);
			}
		}
		
		SetHeadAndBodyObject();

        // Resets the controller, body and model to the origin and clears velocity, so each run
        // starts at rest.
        GameObjectSingleton<PlayerController>.Instance.transform.localPosition = Vector3.zero;
		jumpPlayer.transform.localPosition = Vector3.zero;
		charCtrl.transform.localPosition = Vector3.zero;

		jumpPlayer.isKinematic = false;
		jumpPlayer.velocity = Vector3.zero;

	}

	/// <summary>
	/// collider 켜고 끄기(이거 일단 파일을 다 만들고 collider없이 해보려 했으나 잦은 crash발생했음. 
	/// 그래서 collider 켜고 끄는 방식으로 하면 잘되서 적용함.
	/// </summary>
	public void SetColliderEnable(bool flag)
	{
		collider.enabled = flag;
	}

	/// <summary>
	/// 캐릭터를 헤드와 바디로 구분해서 사용할수 있게 파일을 분리함. 분리하고 보니 charNeck도 필요하여서 가져옴.
	/// </summary>
	void SetHeadAndBodyObject()
	{
		// The body is the first skinned mesh found and the head is the parent of the first plain
		// mesh; both lookups expect such renderers under charCtrl.
		bodyObject = CommonUtil.GetFirstComponent<SkinnedMeshRenderer>(charCtrl).gameObject;
		
		headObject = CommonUtil.GetFirstComponent<MeshRenderer>(charCtrl).transform.parent.gameObject;
	}

    public Transform GetFXNode(eFXNodeKey fxNodeKey)
    {
        if (dicFXNode.ContainsKey((int)fxNodeKey))
        {
            return dicFXNode[(int)fxNodeKey];
        }

        return null;
    }

	public void SetOnGround()
	{
		// Only the height is zeroed, so (2, 3.5, 7) becomes (2, 0, 7).
		Vector3 v = jumpPlayer.transform.localPosition;
		v.y = 0.0f;
		jumpPlayer.transform.localPosition = v;
	}
}
