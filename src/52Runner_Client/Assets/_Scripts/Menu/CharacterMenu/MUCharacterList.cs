/*
 * Builds the two-column character grid for a tab. SetList clears the old rows and gets the sorted
 * characters for the tab. It then gives the container a row count and a callback that fills each
 * row with two entries. UpdateList gets the data again and only refreshes the existing rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class MUCharacterList : MonoBehaviour
{
    [SerializeField]
    private UEListContainer listContainer;

    private List<LRCharacter> characterList;

    private MUCharaterTabType characterTabType;

    public void SetList(MUCharaterTabType characterTabType)
    {
        this.characterTabType = characterTabType;

        ClearList();
        SetData();
        // Two characters per row, rounded up: 5 characters give 3 rows, and 0 give none.
        int COUNT_LINE = Mathf.CeilToInt(characterList.Count / 2.0f);
        
        
        listContainer.InitListData(COUNT_LINE, (index, item) =>
        {
            // Row i uses entries 2i and 2i+1. The left index is always in range, but on the last
            // row of an odd count the right one passes the end (row 2 of 5 asks for index 5) and
            // gets null.
            int itemIndex = index * 2;
            int itemIndex2 = (index * 2) + 1;
            item.GetComponent<MUCharacterListItem>().LeftCharacter = characterList[itemIndex];
            if (itemIndex2 >= characterList.Count)
            {
                item.GetComponent<MUCharacterListItem>().RightCharacter = null;
            }
            else
            {
                item.GetComponent<MUCharacterListItem>().RightCharacter = characterList[itemIndex2];
            }
        });
    }

    public void UpdateList()
    {
        SetData();
        listContainer.RefreshAll();
        // A vertical normalized position of 1 scrolls back to the top.
        listContainer.ParentScrollRect.verticalNormalizedPosition = 1;
    }

    private void SetData()
    {
        // Free-chance state is refreshed first because the sort below orders by freeChance.
        GameInfoManager.UpdateFreeChanceEvent();
        if (characterTabType == MUCharaterTabType.ALL)
        {
            // The ALL tab uses the account's list itself, so the in-place Sort below reorders that
            // list; the other tabs sort a filtered copy from FindAll.
            characterList = GameInfoManager.GetAccount().characters;
        }
        else
        {
            switch (characterTabType)
            {
                case MUCharaterTabType.BORWN:
                    characterList = GameInfoManager.GetAccount().characters.FindAll(cha => { return cha.characterType == LRCharacterType.BROWN; });
                    break;
                case MUCharaterTabType.CONY:
                    characterList = GameInfoManager.GetAccount().characters.FindAll(cha => { return cha.characterType == LRCharacterType.CONY; });
                    break;
                case MUCharaterTabType.JESSICA:
                    characterList = GameInfoManager.GetAccount().characters.FindAll(cha => { return cha.characterType == LRCharacterType.JESSICA; });
                    break;
                case MUCharaterTabType.LEONARD:
                    characterList = GameInfoManager.GetAccount().characters.FindAll(cha => { return cha.characterType == LRCharacterType.LEONARD; });
                    break;
            }
        }

        characterList.Sort(CharacterHavingCompare);
    }

    private void ClearList()
    {
        int childCount = listContainer.transform.childCount;
        if (childCount > 0)
        {
            for (int i = 0; i < childCount; i++)
            {
                Destroy(listContainer.transform.GetChild(i).gameObject);
            }

            // Destroy only takes effect at the end of the frame; DetachChildren empties the
            // container now, so InitListData starts with no stale rows.
            listContainer.transform.DetachChildren();
        }
    }

    /// <summary>
    /// Puts freeChance first, then having (true before false). Only when both characters are owned
    /// does it compare grade, skill level and level, highest first. Remaining ties fall to
    /// ascending sort; for example, two unowned characters without free chance go straight to sort.
    /// </summary>
    private static int CharacterHavingCompare(LRCharacter a, LRCharacter b)
    {
        int result = b.freeChance.CompareTo(a.freeChance);
        if (result != 0)
        {
            return result;
        }

        result = b.having.CompareTo(a.having);
        if (result != 0)
        {
            return result;
        }

        if (a.having && b.having)
        {
            result = b.grade.CompareTo(a.grade);
            if (result != 0)
            {
                return result;
            }

            result = b.skillLevel.CompareTo(a.skillLevel);
            if (result != 0)
            {
                return result;
            }

            result = b.level.CompareTo(a.level);
            if (result != 0)
            {
                return result;
            }
        }


        return a.sort.CompareTo(b.sort);
    }
}
