/*
 * Shows tutorial popups from prefabs named after their tutorial type, with at most one popup per
 * type open at a time, and runs the bookkeeping when one closes. ShowPop loads and instantiates
 * the prefab and calls Show, which records the type in a shared static list. When the show
 * animation ends, the optional character is placed and the dialogue sound plays. Hide removes the
 * type from the list, marks the tutorial done, sends tracking events and usually waits for a
 * server update before animating out.
 */
using UnityEngine;
using System.Collections.Generic;

public class MUTutorialPopBase : UEPopup
{	
    private const string PREFAB_PREFIX = "98_Tutorial/Prefabs/";

    public delegate void OnComplete();

    [SerializeField]
    protected LRTutorialType tutorialType;

    [SerializeField]
    protected Transform chaParentTransform;
    
    [SerializeField]
    protected GameObject charPrefab;

    protected OnComplete onComplete;

    private GameObject characterInstance;

    /// <summary>
    /// Types whose popup is open now; ShowPop checks it, Show adds to it and Hide removes from it.
    /// </summary>
    private static List<LRTutorialType> ON_POPUPLIST = new List<LRTutorialType>();
    /// <summary>
    /// One tutorial sound component shared by every open popup, loaded by the first ShowPop and
    /// destroyed by the first Hide.
    /// </summary>
    private static GameObject soundObject = null;

    /// <summary>
    /// 튜토리얼만 뜰수 있는 팝업을 띄우고 타입에 따른 연출로 팝업을 보여준다.
    /// </summary>
    /// <returns>팝업 인스턴스</returns>
    public static UEPopup ShowPop(LRTutorialType type, OnComplete onComplete = null)
    {
		// A second request for a type that is already open gets null and creates nothing.
		if (ON_POPUPLIST.Exists(a => a == type))
		{
			return null;
		}

        if (soundObject == null)
        {
            soundObject = GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.TUTORIAL);
        }

        // For example, type MENU_LOBBY_INITIAL loads "98_Tutorial/Prefabs/MENU_LOBBY_INITIAL"; the
        // prefab root must carry this component.
        GameObject obj = Instantiate(AssetBundleManager.ResourcesLoad<GameObject>(GetPrefabPath(type))) as GameObject;
        MUTutorialPopBase tutorial = obj.GetComponent<MUTutorialPopBase>();

        tutorial.Show(type, onComplete);
        return tutorial;
    }
	
	public static void Reset()
	{
		// Forgets every open type so that each can be shown again; soundObject is left as it is.
		ON_POPUPLIST = new List<LRTutorialType>();
	}

    private static string GetPrefabPath(LRTutorialType type)
    {
        return PREFAB_PREFIX + type.ToString();
    }

    protected override void OnCompleteHide(object[] onCompleteParms)
    {
        base.OnCompleteHide(onCompleteParms);

        if (onComplete != null)
        {
            onComplete();
        }
    }
    
    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        // The character is created before the base class finishes showing.
        SetData();

        base.OnCompleteShow(onCompleteParms);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_ui_dialogue));
        
        if (tutorialType == LRTutorialType.MENU_LOBBY_GACHA_TICKET)
        {
            LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO9_TICKET_E);
        }
    }

    public override void Hide(float tweenDuration = 0.3F, bool usingScaleAnim = true)
    {
		ON_POPUPLIST.Remove(tutorialType);

        if (soundObject != null)
        {
            Destroy(soundObject);
            soundObject = null;
        }
		
		LRTutorialManager.DoneTutorial(tutorialType);

        // Growthy: on-boarding 3b. 로비 진입 완료 이벤트
		if (tutorialType == LRTutorialType.MENU_LOBBY_INITIAL)
		{
			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO3_LOBBY_E);
		}

        // Growthy: on-boarding Onboarding5b. 레디 화면 종료
        if (tutorialType == LRTutorialType.MENU_LOBBY_INITIAL_READY)
        {
            LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO5_READY_E);
        }
		
        // The revive tutorial closes at once, with no server call and no change to the character.
        if (tutorialType == LRTutorialType.INGAME_TUTORIAL_REVIVE)
        {
            base.Hide(tweenDuration, usingScaleAnim);
            return;
        }

        // Blocks input until the server replies; the callback then hides the character, closes the
        // popup and removes the block.
        MUCommonEventBlockPop.ShowPop();
        LRServerAPI.UpdateTutorialState((ResUpdateTutorialState resp) =>
        {
            PlayCharacter(TutorialEnum.CHARSTATE.NONE);            
            base.Hide(tweenDuration, usingScaleAnim);            
            MUCommonEventBlockPop.HidePop();
        });
    }

    public void OnClickClose()
    {
		// Calls the base Hide directly, so the list removal, completion and server update in the
		// override above do not run.
		base.Hide(DEFAULT_TWEEN_DURATION, false);
    }

    public void Show(LRTutorialType type, OnComplete onComplete = null)
    {
        base.Show(DEFAULT_TWEEN_DURATION, false);

        // The type passed in replaces the serialized value, so Hide and the event checks use it.
        tutorialType = type;
        this.onComplete = onComplete;

        ON_POPUPLIST.Add(type);
    }
	
	protected virtual void SetData()
    {
        if (UseCharacter() == true)
        {
            LoadCharacter();
        }
    }
	
	protected void PlayCharacter(TutorialEnum.CHARSTATE chaState)
    {
        if (characterInstance == null)
        {
            return;
        }

        // NONE deactivates the character; any other state activates it.
        characterInstance.SetActive(chaState != TutorialEnum.CHARSTATE.NONE);

        if (enabled == true)
        {
            // The Animator state is found by the enum name, for example Happy plays the state
            // "Happy".
            characterInstance.GetComponent<Animator>().Play(chaState.ToString());

            switch (chaState)
            {
                case TutorialEnum.CHARSTATE.Embarrassed:
                    GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_v_embarrased));
                    break;
                case TutorialEnum.CHARSTATE.Happy:
                    GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_v_happy));
                    break;
                case TutorialEnum.CHARSTATE.Enter:
                    GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_v_in));
                    break;

            }
        }
    }
	
    private bool UseCharacter()
    {
        // A character is used only when both the parent and the prefab are assigned.
        return chaParentTransform != null && charPrefab != null;
    }

    private void LoadCharacter()
    {
        characterInstance = Instantiate(charPrefab) as GameObject;

        // Resets the local transform so the character sits exactly at the parent's origin.
        characterInstance.transform.parent = chaParentTransform;
        characterInstance.transform.localPosition = Vector3.zero;
        characterInstance.transform.localScale = Vector3.one;
        characterInstance.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }
}
