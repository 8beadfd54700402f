/*
 * Chapter select popup: ShowPop instantiates it, Show reinitializes every serialized
 * MUStageModeItem from current game data before playing the show tween, and Close hides it.
 */
using UnityEngine;

public class MUStageModeSelectPop : UEPopup
{
    [SerializeField] private MUStageModeItem[] modeItems;


    public static void ShowPop()
    {
        LRUIManager.GetInstantiateComponent<MUStageModeSelectPop>(UIComponents.MENU_ST_MODE_SELECT_POP).Show();
    }


    public void Show()
    {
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
        foreach (MUStageModeItem item in this.modeItems)
        {
            item.Init();        
        }
    }
}
