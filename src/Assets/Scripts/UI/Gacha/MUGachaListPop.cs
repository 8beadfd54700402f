/*
 * Lists every character and material in the account under three headed groups: normal gacha,
 * premium gacha and materials. ShowPop instantiates and tweens in the popup, and the lists are
 * built only in OnCompleteShow, once the show finishes. Initialize splits characters by their
 * gacha field, sorts materials by itemId and passes group counts plus two callbacks to the list
 * container. One callback fills item cells and the other fills headers.
 */
using System.Collections.Generic;
using UnityEngine;

public class MUGachaListPop : UEPopup
{
    [SerializeField] private UEListContainerWithHeader listContainer;

    List<LRCharacter> normalList;
    List<LRCharacter> premiumList;
    List<LRMaterial> materialList;

    public static void ShowPop()
    {
        UEPopup pop = LRUIManager.GetInstantiateComponent<MUGachaListPop>(UIComponents.MENU_GACHA_LIST_POP);
        pop.Show(DEFAULT_TWEEN_DURATION, true);
    }

    /// <summary>
    /// Runs after the show tween completes, so the lists are rebuilt each time the popup opens.
    /// </summary>
    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        base.OnCompleteShow(onCompleteParms);
        
        this.Initialize();
    }

    public void OnClickClose()
    {
        // Ignores close taps until showing has finished.
        if (!this.CompleteShow)
            return;

        this.Hide(DEFAULT_TWEEN_DURATION, true);
    }

    void Initialize()
    {
        this.normalList = new List<LRCharacter>();
        this.premiumList = new List<LRCharacter>();
        this.materialList = new List<LRMaterial>();

        // Only gacha values 1 and 2 are kept; characters with any other value appear in no group.
        foreach (var item in GameInfoManager.GetAccount().characters)
        {
            if (item.gacha == 1) // Normal Gacha
            {
                this.normalList.Add(item);
            }
            else if (item.gacha == 2) // Premium Gacha
            {
                this.premiumList.Add(item);
            }
        }

        foreach(var item in GameInfoManager.GetAccount().materials)
        {
            this.materialList.Add(item);
        }
        // Ascending itemId, e.g. ids 7, 3, 5 list as 3, 5, 7.
        this.materialList.Sort(MaterialComparer);

        // Group indexes 0, 1 and 2 must match groupTitles and the group checks in the item
        // callback below.
        int[] groups = new int[3];
        groups[0] = normalList.Count;
        groups[1] = premiumList.Count;
        groups[2] = materialList.Count;

        string[] groupTitles = new string[3];
        groupTitles[0] = LRLocalize.GetText(LRLanguage.TextType.GA_LIST_NORMAL_GACHA);
        groupTitles[1] = LRLocalize.GetText(LRLanguage.TextType.GA_LIST_PREMIUM_GACHA);
        groupTitles[2] = LRLocalize.GetText(LRLanguage.TextType.GA_LIST_MATERIAL_GACHA);

        this.listContainer.InitListData(
            groups,
            (int group, int index, GameObject item) =>
            {
                // An index at or past the group's count gets a null Character. That clears both
                // references in MUGachaListItem and hides the cell with alpha 0.
                if (index < groups[group])
                {
                    if (group == 0) // Normal
                    {
                        item.GetComponent<MUGachaListItem>().Character = this.normalList[index];
                    }
                    else if (group == 1) // Premium
                    {
                        item.GetComponent<MUGachaListItem>().Character = this.premiumList[index];
                    }
                    else if (group == 2) // Material
                    {
                        item.GetComponent<MUGachaListItem>().Material = this.materialList[index];
                    }
                }
                else
                {
                    item.GetComponent<MUGachaListItem>().Character = null;
                }
            },
            (int group, GameObject item) =>
            {
                item.GetComponent<MUGachaListHeader>().Title = groupTitles[group];
            });
    }

    static int CharacterStartComparer(LRCharacter a, LRCharacter b)
    {
        int result = b.grade.CompareTo(a.grade);
        if (result != 0)
            return result;

        result = b.skillLevel.CompareTo(a.skillLevel);
        if (result != 0)
            return result;

        result = b.level.CompareTo(a.level);
        if (result != 0)
            return result;

        return a.sort.CompareTo(b.sort);
    }

    static int MaterialComparer(LRMaterial a, LRMaterial b)
    {
        return a.itemId.CompareTo(b.itemId);
    }
}
