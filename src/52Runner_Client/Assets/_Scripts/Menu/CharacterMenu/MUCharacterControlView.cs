/*
 * Shows one 3D character model as a child of this object and keeps it animating. ChangeCharacter
 * loads the prefab, replaces the previous model, and applies the lobby animator controller and the
 * layer. It then schedules OnLoadComplete to start a first special action. Update counts elapsed
 * time and fires a random special action every 9.8 seconds. ChangeCharacter, OnLoadComplete and
 * the level-up coroutine reset that same timer, so a scripted action is not followed at once by a
 * timed one. PlayActionSpecial and the level-up coroutine do nothing while animator is null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MUCharacterControlView : MonoBehaviour
{
    private const float STAND_SPECIAL_TIME = 9.8f;

	private float currentPassedTime = 0;

	private Animator animator = null;
    private GameObject objectModel = null;

    private int currentActionIndex = -1;
    private int currentCharacterKey = -1;
        
    /// <summary>
    /// Caches loaded prefabs by character id; failed loads are not stored, so a later request for
    /// that id tries the load again.
    /// </summary>
    private Dictionary<int, Object> characterResDic = new Dictionary<int, Object>();

    private bool autoSpecialAction = true;



    private void Update()
	{
        if (currentPassedTime >= STAND_SPECIAL_TIME)
        {
            currentPassedTime = 0f;
            PlayActionSpecial();
        }
        else
        {
            currentPassedTime += Time.deltaTime;
        }
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }

    public void ChangeCharacter(int characterId, LRPopCharacterLayer chaLayer, bool autoSpecialAction = true)
    {
        // Asking for the id already shown returns before anything else, so the layer and
        // autoSpecialAction arguments are ignored in that case.
        if (currentCharacterKey == characterId)
        {
            return;
        }

        Object res = GetCharacterRes(characterId);

        if (res != null)
        {
            currentCharacterKey = characterId;
            CreateCharacterRes(res, characterId);
        }

        // The layer pass runs after the model swap so the new model's children are included, and
        // GetComponentsInChildren also returns this object's own Transform. The layer is looked up
        // by the enum value's name, so every value other than NONE must exist as a layer name.
        if (chaLayer != LRPopCharacterLayer.NONE)
        {
            int layer = LayerMask.NameToLayer(chaLayer.ToString());
            gameObject.layer = layer;

            Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in transforms)
            {
                child.gameObject.layer = layer;
            }
        }

        this.autoSpecialAction = autoSpecialAction;

        currentPassedTime = 0f;
    }

    private Object GetCharacterRes(int characterId)
    {
        if (characterResDic.ContainsKey(characterId))
        {
           return characterResDic[characterId];
        }

        // Path example: id 1234 gives "01_Prefabs/04_Character/O_CH_1234", and shorter ids are
        // zero-padded on the left.
        Object res = AssetBundleManager.ResourcesLoad<GameObject>(string.Format("{0}O_CH_{1:000#}", "01_Prefabs/04_Character/", characterId));
        CommonDebugLog.Log("OBJ : " + string.Format("{0}O_CH_{1:000#}", "01_Prefabs/04_Character/", characterId));

        if (res == null)
        {
            return null;
        }

        characterResDic.Add(characterId, res);
        
        return res;
    }

    private void CreateCharacterRes(Object objectModel,int characterId)
    {
        if (this.objectModel != null)
        {
            // DestroyImmediate, not Destroy, takes the old model out of the hierarchy before
            // ChangeCharacter retags all children.
            DestroyImmediate(this.objectModel);
            this.objectModel = null;
        }


        this.objectModel = Instantiate(objectModel) as GameObject;

        if (this.objectModel != null)
        {
            this.objectModel.transform.parent = transform;
            this.objectModel.transform.localPosition = Vector3.zero;
            this.objectModel.transform.localRotation = Quaternion.identity;
            this.objectModel.transform.localScale = Vector3.one;
        
            animator = this.objectModel.GetComponent<Animator>();

            LRCharacter dbData = GameInfoDB.GetCharacter(new LRCharacter(characterId));

            // The controller name comes from the character's database entry, not from the id; if
            // nothing usable loads, the prefab keeps its own controller.
            Object tmpObj = AssetBundleManager.ResourcesLoad(string.Format("{0}CH_{1}_ControllerLobby", "01_Prefabs/15_Controller/", dbData.lobbyController));
            
            RuntimeAnimatorController runtimeAnimatorController = tmpObj as RuntimeAnimatorController;
            
            if (runtimeAnimatorController != null)
            {
                Animator modelAnimator = this.objectModel.GetComponent<Animator>();
                if (modelAnimator != null)
                {
                    modelAnimator.runtimeAnimatorController = runtimeAnimatorController;
                    
                }
            }
            
            Invoke("OnLoadComplete", 0.1f);
        } 
    }

    private void OnLoadComplete()
    {
        if (autoSpecialAction)
        {
            currentPassedTime = 0f;
            PlayActionSpecial();
        }
    }

	public void ShopUpgradeCharacterShow()
    {
        StartCoroutine(PlayActionLevelupCoroutine());
    }

    IEnumerator PlayActionLevelupCoroutine()
    {
        if (animator == null)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.15f);

        // Clearing the timer here keeps Update from starting a special action during the level-up
        // animation.
        currentPassedTime = 0f;

        animator.SetInteger("MoveState", 700);
        animator.SetTrigger("StateTrigger");

        yield return new WaitForSeconds(0.2f);

        PlayActionSpecial();
    }

    private void PlayActionSpecial()
    {
        if (animator == null)
        {
            return;
        }

        // Picks 0, 1 or 2 (the int max of Random.Range is exclusive) and rolls again until the
        // pick differs from the last one; for example, after 1 the result is 0 or 2. The first
        // call compares against -1, so one roll is enough.
        int currentValidIndex = -1;
        do
        {
            currentValidIndex = Random.Range(0, 3);
        } while (currentActionIndex == currentValidIndex);

        currentActionIndex = currentValidIndex;

        animator.SetInteger("MoveState", 18);
        animator.SetTrigger("StateTrigger");
        animator.SetFloat("Step", (float)currentActionIndex);
    }
}
