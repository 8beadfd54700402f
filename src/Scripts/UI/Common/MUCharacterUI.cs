/*
 * Runs the character menu screen: on start it sets up the tab only when an account exists, shows
 * the new-character tutorial if that check passes, and listens for character state updates, which
 * refresh the list and then the tab's new marks. On destroy it clears new flags and stops
 * listening.
 */
using UnityEngine;

public class MUCharacterUI : MonoBehaviour
{
    [SerializeField]
    private MUCharacterTab tab;
    [SerializeField]
    private MUCharacterList characterList;

    void Start()
    {
        if(GameInfoManager.GetAccount() != null)
        {
            tab.Init();
        }

        if (LRTutorialManager.CheckTutorial(LRTutorialType.MENU_CHARACTER_NEW))
        {
            LRTutorialManager.ShowTutorialPop(LRTutorialType.MENU_CHARACTER_NEW);
        }

        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
    }

    void OnDestroy()
    {
        // Leaving the screen clears every new flag, so characters seen here stop being marked new.
        ResetNew();

        // Pairs with the registration in Start.
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
    }

    public void OnClickBack()
    {
        MUMenuLoading.ShowLoading(LRSceneType.LOBBY);
    }

    public void OnClickGacha()
    {
        MUMenuLoading.ShowLoading(LRSceneType.GACHA);
    }

    public void OnClickTreasure()
    {
        MUCommonInventoryPop.ShowPop();
    }

    private void UpdateCharacterState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        characterList.UpdateList();
        tab.UpdateNewMark();
    }

    private void ResetNew()
    {
        // The stored flags are reset even without an account; in-memory isNew flags are cleared
        // only when one exists.
        GameInfoDB.ResetCharacterNew();
        if (GameInfoManager.GetAccount() == null)
            return;
        int characterCount = GameInfoManager.GetAccount().characters.Count;
        for (int i = 0; i < characterCount; i++)
        {
            GameInfoManager.GetAccount().characters[i].isNew = false;
        }
    }
}
