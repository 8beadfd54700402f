/*
 * Announces the account's current badge, looked up from its trophy count. SetData fills the badge
 * image and name, plays the circle "Open" animation and lists one line per badge effect. A sound
 * plays once the show tween finishes. The share button gives guests a toast. Other users get a
 * confirmation popup, and after confirming, the badge name is posted to the timeline through the
 * server, with the popup closing only when the server responds.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

/// <summary>
/// 배지 등급 up 표시
/// </summary>
public class MUBadgeGradeUpPop : UEPopup
{
    [SerializeField]
    private Image badgeImage;

    [SerializeField]
    private Animator circleAnimator;

    [SerializeField]
    private Text badgeNameText;

    [SerializeField]
    private Text badgeDescText;

    /// <summary>
    /// 보여주기
    /// </summary>
    public static void ShowPop()
    {
        LRUIManager.GetInstantiateComponent<MUBadgeGradeUpPop>(UIComponents.MENU_BADGE_GRADEUP_POP).Show();
    }

    /// <summary>
    /// 보여주기 완료 처리
    /// </summary>
    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        base.OnCompleteShow(onCompleteParms);
        // The sound starts after the show tween completes, not when Show is called.
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_theme_open));
        
    }

    /// <summary>
    /// 닫기 완료 처리
    /// </summary>
    protected override void OnCompleteHide(object[] onCompleteParms)
    {
        // Adds nothing beyond the base hide handling.
        base.OnCompleteHide(onCompleteParms);

    }

    /// <summary>
    /// 닫기버튼 클릭
    /// </summary>
    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    /// <summary>
    /// 공유하기버튼 클릭
    /// </summary>
    public void OnClickShare()
    {
        // Guest accounts cannot share, so they get a toast for 1.5 seconds and no server call is
        // made.
        if (GameInfoManager.IsGuestLogin)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.LINE_GUEST_CANNOT_SHARE), 1.5f);
        }
        else
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.MSG_SHARE_TO_TIMELINE), () =>
            {
                // The badge name is looked up again from the trophy count when the user confirms,
                // not taken from the values shown in SetData.
                string bestBadgeName = GameInfoManager.GetBadge((int)GameInfoManager.GetAccount().trophy).name;

                LRServerAPI.SendTimeLine(TimeLineCategory.CHANGE_BADGE, bestBadgeName, null, resp =>
                {
                    // The popup closes only inside the server callback, so it stays open until the
                    // response arrives. The cancel callback does nothing.
                    Hide(DEFAULT_TWEEN_DURATION, true);
                });
            }, () => { });

        }
    }

    /// <summary>
    /// 보여주기
    /// </summary>
    public void Show()
    {
        base.Show(DEFAULT_TWEEN_DURATION, true);

        //데이터 세팅
        SetData();
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        LRBadgeInfo bestBadge = GameInfoManager.GetBadge((int)GameInfoManager.GetAccount().trophy);
        badgeImage.sprite = MUBadgeSpriteManger.GetSprite(bestBadge.id);
        badgeImage.SetNativeSize();

        // Play restarts the "Open" state each time SetData runs.
        circleAnimator.Play("Open");

        badgeNameText.text = bestBadge.name;

        StringBuilder badgeDescBuilder = new StringBuilder();

        for (int i = 0; i < bestBadge.effects.Count; i++)
        {
            // Each effect's desc is a format string whose placeholder takes the effect's value.
            // AppendLine puts each effect on its own line and also leaves a trailing newline.
            badgeDescBuilder.AppendLine(string.Format(bestBadge.effects[i].desc, bestBadge.effects[i].value));
        }
        badgeDescText.text = badgeDescBuilder.ToString();
    }
}
