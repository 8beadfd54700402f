/*
 * Shows the level-up result popup. A static ShowPop instantiates the popup and hands it either a
 * server update response or a bare reward list. Show stores these and the hide callback, fills the
 * texts in Init, then starts the show tween. When showing completes, the star effect, the "Open"
 * animation and two sounds play. When hiding completes, the callback receives the stored response,
 * and at two set account levels every popup is hidden so the lobby can re-check its state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class IUResultLevelUpPop : UEPopup
{
	public Text levelText;

	public Text lvUpBonusTitleText;

	public Text scoreBonusTitleText;

	public Text scoreBonusValueText;

	public Text messageText;

	public Image rewardSymbolImage;

	public Text rewardValueText;

	public ParticleSystem starEffect;

	public Animator circleAniamtor;

	/// <summary>
	/// Set only by the response-based Show; the reward-list Show leaves this and the hide callback
	/// unassigned.
	/// </summary>
	private ResGameDataUpdate serverResp;

	public delegate void OnHideLevelupPop(ResGameDataUpdate resp);
	private OnHideLevelupPop onHideLevelupPop;
    private List<LRReward> rewards = null;

	#region STATIC_METHOD
    public static void ShowPop(ResGameDataUpdate resp, OnHideLevelupPop onHideLevelupPop = null)
    {
        var popup = LRUIManager.GetInstantiateComponent<IUResultLevelUpPop>(UIComponents.INGAME_LEVEL_UP);
        popup.Show(resp,onHideLevelupPop);
    }
    public static void ShowPop(List<LRReward> rewards = null)
    {
        var popup = LRUIManager.GetInstantiateComponent<IUResultLevelUpPop>(UIComponents.INGAME_LEVEL_UP);
        popup.Show(rewards);
    }
	#endregion

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(null);

		// Runs before the level check, so the handler sees the response before any popups are
		// hidden.
		if(onHideLevelupPop != null)
			onHideLevelupPop(serverResp);

		//레벨업후 튜토리얼 시작 조건
		if(GameInfoManager.GetAccount().level == GameInfoManager.UNLOCK_LEVEL_BEGINNER_END ||
			GameInfoManager.GetAccount().level == GameInfoManager.UNLOCK_LEVEL_PARTYTIME)
		{
			MULobbyUI lobby = FindObjectOfType<MULobbyUI>();
			if(lobby != null)
			{
				// Closes every open popup, this one included, before the lobby re-evaluates its
				// state.
				UEPopup.HideAll();
				lobby.CheckLobbyState();
			}
		}
	}

	override protected void Update()
	{
		base.Update();
	}

	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(null);
		starEffect.Play(true);
		circleAniamtor.Play("Open");

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_v_cheer));
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_levelup));
	}

	public void Show(ResGameDataUpdate serverResp, OnHideLevelupPop onHideLevelupPop)
	{
		this.serverResp = serverResp;
        // Dereferences the response, so this overload needs a non-null resp.
        this.rewards = this.serverResp.rewards;
		this.onHideLevelupPop = onHideLevelupPop;
		Init();
		base.Show(DEFAULT_TWEEN_DURATION, true);
	}

    public void Show(List<LRReward> rewards)
    {
        this.rewards = rewards;
        Init();
        base.Show(DEFAULT_TWEEN_DURATION, true);
    }

	public void OnClickClose()
	{
		base.Hide(DEFAULT_TWEEN_DURATION, true);
	}

	public void OnClickShare()
	{
		if(GameInfoManager.IsGuestLogin)
		{
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.LINE_GUEST_CANNOT_SHARE), 1.5f);
			return;
		}

		MUCommonPopup.OnCancelDelegate onCancel = delegate ()
		{

		};

		MUCommonPopup.ShowPop(
			LRLocalize.GetText(LRLanguage.TextType.MSG_SHARE_TO_TIMELINE),
			delegate()
			{

				LRServerAPI.SendTimeLine(TimeLineCategory.LEVEL_UP, GameInfoManager.GetAccount().level.ToString(),null ,delegate(ResSendTimeLine resp)
				{
					// The popup closes only once the server answers; cancelling leaves it open.
					base.Hide(DEFAULT_TWEEN_DURATION, true);
				});
			},
			onCancel);
	}

	private void Init()
	{
		//	UI 항목 :  상단의 "LV UP" 버튼 옆에 나타나는 LV.2 : UI

		levelText.text = GameInfoManager.GetAccount().level.ToString();


		// UI 항목 : [LEVEL UP BONUS]  UI전체

		int percentage = ((int)GameInfoManager.GetAccount().level - 1) * 1;
		scoreBonusValueText.text = string.Format("+{0}%", percentage);


		// Only the first reward is displayed; with none, the symbol and amount are hidden.
		if(rewards == null || rewards.Count == 0)
        {
            rewardSymbolImage.gameObject.SetActive(false);
            rewardValueText.gameObject.SetActive(false);
        }
        else
        {
            rewardSymbolImage.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Common, rewards[0], string.Empty);
            rewardSymbolImage.SetNativeSize();
            // n0 adds group separators and no decimals, so 12000 shows as "+12,000" under an
            // English culture.
            rewardValueText.text = string.Format("+{0:n0}", rewards[0].amount);
        }
	}
}
