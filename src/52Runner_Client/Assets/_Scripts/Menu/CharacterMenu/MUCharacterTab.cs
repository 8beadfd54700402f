/*
 * Tab bar over the character grid. A tab click is ignored when that tab is already active;
 * otherwise it records the tab and calls UpdateTabButtons. UpdateTabButtons sets each button's
 * on/off state and rebuilds MUCharacterList for the tab. UpdateNewMark shows a marker on each type
 * tab that has a new character.
 */
using UnityEngine;

public class MUCharacterTab : MonoBehaviour
{

    [SerializeField]
    private MUCharacterList characterList;

    [SerializeField]
    private MUTabButton tabAll;

    [SerializeField]
    private MUTabButton tabCony;

    [SerializeField]
    private MUTabButton tabBrown;

    [SerializeField]
    private MUTabButton tabJessica;

    [SerializeField]
    private MUTabButton tabLeonard;

    [SerializeField]
    private GameObject conyNewMark;

    [SerializeField]
    private GameObject brownNewMark;

    [SerializeField]
    private GameObject jessicaNewMark;

    [SerializeField]
    private GameObject leonardNewMark;

    private MUCharaterTabType currentTab;
	private string eastCode = "";

    [SerializeField]
    public GameObject allCharacterButton;
    
    public void Init()
    {
        // Unlike the click handlers, Init does not skip when ALL is already current, so the list
        // is built on every Init.
        currentTab = MUCharaterTabType.ALL;
        UpdateTabButtons();
        UpdateNewMark();
    }

    public void UpdateNewMark()
    {
        // Only the four type tabs have markers; ALL has none.
        conyNewMark.SetActive(GameInfoManager.HasNewCharacterType(LRCharacterType.CONY));
        brownNewMark.SetActive(GameInfoManager.HasNewCharacterType(LRCharacterType.BROWN));
        jessicaNewMark.SetActive(GameInfoManager.HasNewCharacterType(LRCharacterType.JESSICA));
        leonardNewMark.SetActive(GameInfoManager.HasNewCharacterType(LRCharacterType.LEONARD));
    }

    public void OnClickTabAll()
    {
        // Clicking the active tab again does nothing, so the list is not cleared and rebuilt.
        if (currentTab == MUCharaterTabType.ALL)
        {
            return;
        }

        currentTab = MUCharaterTabType.ALL;
        UpdateTabButtons();
    }

    public void OnClickTabCony()
    {
        if (currentTab == MUCharaterTabType.CONY)
        {
            return;
        }

        currentTab = MUCharaterTabType.CONY;
        UpdateTabButtons();
    }

    public void OnClickTabBrown()
    {
        if (currentTab == MUCharaterTabType.BORWN)
        {
            return;
        }

        currentTab = MUCharaterTabType.BORWN;
        UpdateTabButtons();
    }

    public void OnClickTabJessica()
    {
        if (currentTab == MUCharaterTabType.JESSICA)
        {
            return;
        }

        currentTab = MUCharaterTabType.JESSICA;
        UpdateTabButtons();
    }

    public void OnClickTabLeonard()
    {
        if (currentTab == MUCharaterTabType.LEONARD)
        {
            return;
        }

        currentTab = MUCharaterTabType.LEONARD;
        UpdateTabButtons();
    }

    public void OnClickGetAllCharacter()
    {
    }
    private void UpdateTabButtons()
    {
        // Exactly one button is switched on: the one matching currentTab.
        tabAll.OnOff(currentTab == MUCharaterTabType.ALL);
        tabCony.OnOff(currentTab == MUCharaterTabType.CONY);
        tabBrown.OnOff(currentTab == MUCharaterTabType.BORWN);
        tabJessica.OnOff(currentTab == MUCharaterTabType.JESSICA);
        tabLeonard.OnOff(currentTab == MUCharaterTabType.LEONARD);

        // SetList clears and rebuilds the whole grid, unlike MUCharacterList.UpdateList, which
        // only refreshes rows.
        characterList.SetList(currentTab);
    }
}
