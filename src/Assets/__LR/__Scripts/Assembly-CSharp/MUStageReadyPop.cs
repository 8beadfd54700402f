/*
 * Pre-stage popup that shows a stage's mission, rewards, theme title and selectable boost items,
 * and starts the stage. Show stores the LRStageInfo and fills the view through Initialize. Play
 * requires a key or a running unlimited-key cool time, then sends the checked boosts to
 * StageGameStart. On the reply it plays an animation and passes the tip, rps, theme, character and
 * boosts to the in-game loading screen. A listener added in Start and removed in OnDestroy redraws
 * the character whenever an UpdateCharacterState event fires.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MUStageReadyPop : UEPopup
{
    /// <summary>
    /// Reference portrait resolution and field of view; Initialize scales the character camera's
    /// FOV from these to the real screen.
    /// </summary>
    private const float STD_WIDTH = 640f;
    private const float STD_HEIGHT = 1136f;
    private const float STD_FOV = 45f;
    
    [SerializeField]
    private MUStageReadyPopCharacterInfo characterInfo;
    [SerializeField]
    private Text boostDescText;
    [SerializeField]
    private MUCommonReadyPopBoostItem[] items;
    [SerializeField]
    private GameObject[] titleImages;
    [SerializeField]
    private Text stageCountText;
    [SerializeField]
    private Text missionDescText;
    [SerializeField]
    private Image missionTypeImage;
    [SerializeField]
    private Text rewardTitleText;
    [SerializeField]
    private Transform rewardParent;
    [SerializeField]
    private GameObject rewardItemPrefab;
    [SerializeField]
    private Camera characterCamera;
    [SerializeField]
    private GameObject aboveChaCanvas;
    [SerializeField]
    private Animator playAnimator;
    [SerializeField]
    private GameObject arrowObject;

    private LRTheme theme;
    private string tip;
    private LRStageInfo stageInfo;

    private static MUCommonPopup.OnOkayDelegate OnOkay;
    private static MUCommonPopup.OnCancelDelegate OnCancel;

    public static void ShowPop(LRStageInfo stageInfo)
    {
        LRUIManager.GetInstantiateComponent<MUStageReadyPop>(UIComponents.MENU_ST_READY_POP).Show(stageInfo);
    }

    void Start()
    {
        base.Start();
        // Paired with the unregister in OnDestroy, so a destroyed popup stops receiving character
        // updates.
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
    }

    void OnDestroy()
    {
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
    }

    public void Show(LRStageInfo stageInfo)
    {
        base.Show(DEFAULT_TWEEN_DURATION, true);
        // stageInfo must be set before Initialize, which reads it throughout.
        this.stageInfo = stageInfo;
        
        Initialize();
    }

    public void SetBoosterDesc(string desc)
    {
        boostDescText.text = desc;
    }

    public void OnClickClose()
    {
        // Clicks during the show tween are ignored, as in OnClickPlay.
        if (this.CompleteShow == false)
            return;

        // The character and its overlay canvas are hidden before the hide tween starts.
        characterInfo.HideCharacter();
        aboveChaCanvas.SetActive(false);
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void ClearSelect()
    {
        foreach (MUCommonReadyPopBoostItem item in items)
            item.ClearSelect();
    }

    public void OnClickPlay()
    {
        if (this.CompleteShow == false)
            return;

        // Play is allowed with at least one key or a positive unlimited-key cool time date;
        // otherwise a prompt offers the key shop, and its cancel action does nothing.
        if (GameInfoManager.GetAccount().key > 0 || GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_KEY).date > 0)
        {
            MUCommonEventBlockPop.ShowPop();
            PlayGame();
        }
        else
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.KEY_IS_NOT_ENOUGH_WANT_BUY),
                () =>
                {
                    MUCommonShopPop.ShowShop(MUShopTabType.KEY);
                },
                () =>
                {
                }
            );
        }
    }

    public void ShowArrow()
    {
        if (arrowObject != null)
            arrowObject.SetActive(true);
    }
    
    private void Initialize()
    {
        for (int i = 0; i < items.Length; i++)
            items[i].Init(boostDescText, false);

        characterInfo.StageInfo = stageInfo;
        
        theme = GameInfoManager.GetTheme(stageInfo.themeId);

        // Assumes items has at least eight entries and titleImages at least four. Each is toggled
        // by its matching stage flag or theme id, so a theme id outside 0 to 3 shows no title.
        items[0].gameObject.SetActive(stageInfo.enableItem1);
        items[1].gameObject.SetActive(stageInfo.enableItem2);
        items[2].gameObject.SetActive(stageInfo.enableItem3);
        items[3].gameObject.SetActive(stageInfo.enableItem4);
        items[4].gameObject.SetActive(stageInfo.enableItem5);
        items[5].gameObject.SetActive(stageInfo.enableItem6);
        items[6].gameObject.SetActive(stageInfo.enableItem7);
        items[7].gameObject.SetActive(stageInfo.enableItem8);

        titleImages[0].SetActive(stageInfo.themeId == 0);
        titleImages[1].SetActive(stageInfo.themeId == 1);
        titleImages[2].SetActive(stageInfo.themeId == 2);
        titleImages[3].SetActive(stageInfo.themeId == 3);

        // Two-digit stage number, e.g. 7 shows as 07.
        stageCountText.text = stageInfo.stageSeq.ToString("00");

        missionTypeImage.sprite = MUMissionSpriteManager.GetSprite(stageInfo.missionCategory);
        missionTypeImage.SetNativeSize();
        // missionDesc is a format string whose {0} gets maxPoint with group separators, e.g. 12345
        // as 12,345 under an English culture.
        missionDescText.text = string.Format(stageInfo.missionDesc, stageInfo.maxPoint.ToString("n0"));

        // Float arithmetic scales the 45 degree FOV by the screen's aspect relative to 640x1136. A
        // 1080x1920 screen gives about 45.07, and 1125x2436 gives about 54.9, so taller screens
        // widen the view.
        characterCamera.fieldOfView = STD_WIDTH / Screen.width * Screen.height / STD_HEIGHT * STD_FOV;

        // A cleared stage shows its single retry reward; otherwise each entry of fristRewards is
        // added.
        if (stageInfo.state == LRStageState.CLEARED)
        {
            rewardTitleText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_STAGE_RETRY_REWARD);
            AddReward(stageInfo.retryReward);
        }
        else
        {
            rewardTitleText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_STAGE_REWARD);
            foreach (LRReward reward in stageInfo.fristRewards)
                AddReward(reward);
        }
    }

    private void PlayGame()
    {
        List<LRBoostItem> checkedItems = new List<LRBoostItem>();
        List<int> itemIdList = new List<int>();
        foreach (MUCommonReadyPopBoostItem item in items)
        {
            // Only visible, checked boost items count: their ids go to the server and the
            // LRBoostItem objects go on to the loading screen.
            if (item.gameObject.activeSelf && item.Checked)
            {
                checkedItems.Add(item.BoostItem);
                itemIdList.Add(item.BoostItem.itemId);

                item.Restore();
            }
        }

        // The third argument passes whether the stage is already cleared.
        LRServerAPI.StageGameStart(stageInfo.chapterId, stageInfo.stageId, stageInfo.state == LRStageState.CLEARED, itemIdList, (ResStageGameStart resp) =>
        {
            // The tip is stored on the popup because ShowIngameLoading reads it after its delay.
            this.tip = resp.gameTips;
            StartCoroutine(ShowIngameLoading(checkedItems, resp.rps));
        });
    }

    private IEnumerator ShowIngameLoading(List<LRBoostItem> checkedItems, float rps)
    {
        playAnimator.Play("Play");
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_key_use));
        // The 1.25 second wait lets the Play animation and the key sound run before the loading
        // screen opens.
        yield return new WaitForSeconds(1.25f);

        List<LRCharacter> runnerList = new List<LRCharacter>();
        // Only the character held by characterInfo goes in as runner.
        runnerList.Add(characterInfo.GetCharacter());

        MUInGameLoading.ShowLoading(rps, theme, runnerList, tip, checkedItems, stageInfo.GetBaseInfo());
    }

    /// <summary>
    /// Returns zero when the account holds at least one of that booster type or has no entry for
    /// it; otherwise it returns the price. The first matching entry decides.
    /// </summary>
    private int GetPrice(LRBoosterType type)
    {
        foreach (LRBoostItem item in GameInfoManager.GetAccount().boostItems)
        {
            if (type == item.boosterType)
            {
                if (item.amount > 0)
                    return 0;
                return item.price;
            }
        }
        return 0;
    }

    private void AddReward(LRReward reward)
    {
        GameObject rewardItem = Instantiate(rewardItemPrefab) as GameObject;
        // SetParent keeps the world position by default, so the local scale and position are reset
        // afterwards to put the item at the parent's origin at unit scale.
        rewardItem.GetComponent<RectTransform>().SetParent(rewardParent);
        rewardItem.GetComponent<RectTransform>().localScale = Vector3.one;
        rewardItem.GetComponent<RectTransform>().localPosition = Vector3.zero;
        rewardItem.GetComponent<MUStageReadyRewardItem>().Reward = reward;
    }

    /// <summary>
    /// The event arguments are ignored; every UpdateCharacterState event simply redraws the
    /// character.
    /// </summary>
    private void UpdateCharacterState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        characterInfo.UpdateCharacter();
    } 
}
