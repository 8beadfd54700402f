/*
 * Previews a chapter's reward: ShowPop instantiates the popup, fills the amount from the chapter's
 * reward, then plays the show tween, and Close only hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUStageClearRewardPop : UEPopup
{
    [SerializeField] private Text amountText;


    private LRChapter chapter;


    public static void ShowPop(LRChapter chapter)
    {
        MUStageClearRewardPop pop = LRUIManager.GetInstantiateComponent<MUStageClearRewardPop>(UIComponents.MENU_ST_CLEAR_REWARD_POP);
        pop.Show(chapter);
    }


    public void Show(LRChapter chapter)
    {
        this.chapter = chapter;
        this.SetData();

        Show(DEFAULT_TWEEN_DURATION, true);
    }


    #region OnClick

    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    #endregion


    private void SetData()
    {
        // e.g. a reward amount of 30 reads X30.
        this.amountText.text = string.Format("X{0}", this.chapter.reward.amount);
    }
}
