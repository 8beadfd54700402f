/*
 * Popup that puts the chosen character into the runner slot or one of two relay slots (Runner,
 * SecondRunner, ThirdRunner in GameInfoManager). Each click handler moves the character into the
 * target slot, and the slot's previous occupant takes the slot the character left. It then sends
 * the set with LRServerAPI.SetCharacterSet; the response callback closes the popup, shows a toast
 * and raises UpdateCharacterState. A slot value of -1 is handled as locked. The runner cannot move
 * into a slot holding 0 or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterSetPop : UEPopup
{
    [SerializeField]
    private MUCharacterSetPopCharacterSlot runnerSlot;

    [SerializeField]
    private MUCharacterSetPopCharacterSlot relay1Slot;

    [SerializeField]
    private MUCharacterSetPopCharacterSlot relay2Slot;

    [SerializeField]
    private Text relay2UnlockConditionText;

    private LRCharacter character;

    public static void ShowPop(LRCharacter cha)
    {
        LRUIManager.GetInstantiateComponent<MUCharacterSetPop>(UIComponents.MENU_CHARACTER_SET_POP).Show(cha);
    }

    void Start()
    {
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateUnlockSlotState, UpdateUnlockSlotState);
    }

    void OnDestroy()
    {
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateUnlockSlotState, UpdateUnlockSlotState);
    }

    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void Show(LRCharacter cha)
    {
        base.Show(DEFAULT_TWEEN_DURATION, true);
        character = cha;
        SetData();
    }

    public void OnClickRunner()
    {
        // Choosing the slot the character already holds just closes, with no server call.
        if (character.itemId == GameInfoManager.Runner)
        {
            Hide(DEFAULT_TWEEN_DURATION, true);
            return;
        }

        int oldRun = GameInfoManager.Runner;
        // Example: with Runner A and SecondRunner B, choosing B sets Runner to B and SecondRunner
        // to A; a character in no slot simply replaces A.
        GameInfoManager.Runner = character.itemId; 

        if (character.itemId == GameInfoManager.SecondRunner)
        {
            GameInfoManager.SecondRunner = oldRun;
        }
        if (character.itemId == GameInfoManager.ThirdRunner)
        {
            GameInfoManager.ThirdRunner = oldRun;
        }
        LRServerAPI.SetCharacterSet(resp => { 
            Hide(DEFAULT_TWEEN_DURATION, true);
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_SET_DONE), 1.5f);
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
        });
    }

    public void OnClickRelay1()
    {
        if (character.itemId == GameInfoManager.SecondRunner)
        {
            Hide(DEFAULT_TWEEN_DURATION, true);
            return;
        }

        // -1 marks the first relay slot as locked, so nothing changes.
        if (GameInfoManager.SecondRunner == -1)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_MSG_OPEN_SLOT_AT_READY_POP), 1.5f);
            return;
        }

        int oldRelay1 = GameInfoManager.SecondRunner;
        if (character.itemId == GameInfoManager.Runner)
        {
            // Moving the runner out would put oldRelay1 into Runner; a value of 0 or less there
            // would leave no runner, so the move is refused.
            if (oldRelay1 <= 0)
            {
                MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_SET_CANNOT_EQUIPPED_THE_SLOT), 1.5f);
                return;
            }
            GameInfoManager.Runner = oldRelay1;
        }
        // If the character was the second relay, the two relays trade places.
        if (character.itemId == GameInfoManager.ThirdRunner)
        {
            GameInfoManager.ThirdRunner = oldRelay1;
        }
        GameInfoManager.SecondRunner = character.itemId;
        LRServerAPI.SetCharacterSet(resp => { 
            Hide(DEFAULT_TWEEN_DURATION, true);
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_SET_DONE), 1.5f);
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
        });
    }

    public void OnClickRelay2()
    {
        if (character.itemId == GameInfoManager.ThirdRunner)
        {
            Hide(DEFAULT_TWEEN_DURATION, true);
            return;
        }

        // This slot also requires the account level to reach UNLOCK_LEVEL_THIRD_RUNNER_SLOT. The
        // checks run in order (level, first relay locked, second relay locked), each with its own
        // toast.
        if ((int)GameInfoManager.GetAccount().level < GameInfoManager.UNLOCK_LEVEL_THIRD_RUNNER_SLOT)
        {
            MUCommonToast.ShowToast(string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_MSG_SECOND_RELAY_UNLOCK_CONDITION), GameInfoManager.UNLOCK_LEVEL_THIRD_RUNNER_SLOT), 1.5f);
            return;
        }

        if (GameInfoManager.SecondRunner == -1)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_AFTER_OPEN_FIRST_SLOT), 1.5f);
            return;
        }

        if (GameInfoManager.ThirdRunner == -1)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_MSG_OPEN_SLOT_AT_READY_POP), 1.5f);
            return;
        }

        int oldRelay2 = GameInfoManager.ThirdRunner;
        // Same runner rule as OnClickRelay1, using the second relay's old value.
        if (character.itemId == GameInfoManager.Runner)
        {
            if (oldRelay2 <= 0)
            {
                MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_SET_CANNOT_EQUIPPED_THE_SLOT), 1.5f);
                return;
            }
            GameInfoManager.Runner = oldRelay2;
        }
        if (character.itemId == GameInfoManager.SecondRunner)
        {
            GameInfoManager.SecondRunner = oldRelay2;
        }
        GameInfoManager.ThirdRunner = character.itemId;
        LRServerAPI.SetCharacterSet(resp => { 
            Hide(DEFAULT_TWEEN_DURATION, true); 
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_SET_DONE), 1.5f);
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
        });
    }

    private void SetData()
    {
        LRCharacter runner = GameInfoManager.GetCharacter(GameInfoManager.Runner);
        runnerSlot.Init(runner, false, true);

        LRCharacter relay1 = GameInfoManager.GetCharacter(GameInfoManager.SecondRunner);
        // A relay slot shows locked at -1. It loses its selectable effect when it holds 0 while
        // the selected character is the runner, which matches the refusal in the click handlers.
        // The runner slot is never locked and always selectable.
        relay1Slot.Init(relay1, GameInfoManager.SecondRunner == -1, !(GameInfoManager.SecondRunner == 0 && character.itemId == GameInfoManager.Runner));

        LRCharacter relay2 = GameInfoManager.GetCharacter(GameInfoManager.ThirdRunner);
        relay2Slot.Init(relay2, GameInfoManager.ThirdRunner == -1, !(GameInfoManager.ThirdRunner == 0 && character.itemId == GameInfoManager.Runner));

        relay2UnlockConditionText.text = string.Format("{0}{1}", LRLocalize.GetText(LRLanguage.TextType.WORD_LV), GameInfoManager.UNLOCK_LEVEL_THIRD_RUNNER_SLOT);

    }

    private void UpdateUnlockSlotState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Expects the first parameter to carry an LRRunPosition; positions other than the two
        // relays are ignored.
        LRRunPosition pos = pars[0].GetObject<LRRunPosition>();

        switch (pos)
        {
            case LRRunPosition.RELAY_1:
                relay1Slot.Unlock();
                break;
            case LRRunPosition.RELAY_2:
                relay2Slot.Unlock();
                // Once the second relay is unlocked, its level requirement text is hidden.
                relay2UnlockConditionText.gameObject.SetActive(false);
                break;
        }
    }
}
