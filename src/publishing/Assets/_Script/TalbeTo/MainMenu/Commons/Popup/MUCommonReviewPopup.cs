/*
 * Shows a popup asking for a review. Okay opens LineManager.MARKET_URL, after logging it, and then
 * closes the popup. Cancel only closes it.
 */
#define COMMON_DEBUG_LOG

using UnityEngine;
using UnityEngine.UI;
using JsonFx.Json;

public class MUCommonReviewPopup : UEPopup
{

    public static UEPopup ShowPop()
    {
        // Each call creates a new popup from its UI prefab and shows it with the default tween.
        MUCommonReviewPopup pop = LRUIManager.GetInstantiateComponent<MUCommonReviewPopup>(UIComponents.MENU_CM_REVIEW_POP);
        pop.Show(DEFAULT_TWEEN_DURATION, true);

        return (UEPopup)pop;
    }

    public void OnClickOkay()
    {
        MoveToStore();
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void OnClickCancel()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    private void MoveToStore()
    {
        CommonDebugLog.Log("LineManager.MARKET_URL " + LineManager.MARKET_URL);
        Application.OpenURL(LineManager.MARKET_URL);
    }
}
