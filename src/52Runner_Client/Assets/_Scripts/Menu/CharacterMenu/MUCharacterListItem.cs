/*
 * One grid row holding two single-character cells; the setters and UpdateData only pass through to
 * the left and right cells.
 */
using UnityEngine;

public class MUCharacterListItem : UEListComponent
{
    [SerializeField]
    private MUCharacterListItemSingle left;

    [SerializeField]
    private MUCharacterListItemSingle right;

    public LRCharacter LeftCharacter { set { left.Character = value; } }
    public LRCharacter RightCharacter { set { right.Character = value; } }

    public void UpdateData()
    {
        left.UpdateData();
        right.UpdateData();
    }
}
