/*
 * Shows one list cell for either a character or a material. Assigning one property clears the
 * other and calls SetData, which draws whichever is non-null. If both are null, the cell is hidden
 * through its CanvasGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUGachaListItem : UEListComponent
{
    [SerializeField] private Text nameText;
    [SerializeField] private Image gradeIconImage;
    [SerializeField] private Image thumbImage;
    [SerializeField] private GameObject having;

    [SerializeField] private Sprite[] gradeSprites;

    private LRCharacter character = null;
    private LRMaterial material = null;

    /// <summary>
    /// Clearing material here makes SetData take the character branch. Assigning null clears both,
    /// which hides the cell.
    /// </summary>
    public LRCharacter Character
    {
        set
        {
            this.character = value;
            this.material = null;

            this.SetData();
        }
    }

    public LRMaterial Material
    {
        set
        {
            this.material = value;
            this.character = null;

            this.SetData();
        }
    }

    /// <summary>
    /// Needs a CanvasGroup on the same object. Scale and grade-icon state are reset in each branch,
    /// so a cell switched from a material back to a character loses the 0.7 scale.
    /// </summary>
    private void SetData()
    {
        if (this.character != null)
        {
            this.GetComponent<CanvasGroup>().alpha = 1.0f;

            this.thumbImage.sprite = MUCharacterSpriteManager.GetSprite(this.character.itemId);
            this.thumbImage.transform.localScale = Vector3.one;
            this.thumbImage.SetNativeSize();

            this.having.SetActive(this.character.having);

            this.gradeIconImage.enabled = true;
            // Grades start at 1, so grade 1 uses gradeSprites[0], and grade must not exceed the
            // array length.
            this.gradeIconImage.sprite = this.gradeSprites[this.character.grade - 1];
            this.gradeIconImage.SetNativeSize();

            this.nameText.text = this.character.name;
        }
        else if (this.material != null)
        {
            this.GetComponent<CanvasGroup>().alpha = 1.0f;

            this.thumbImage.sprite = MUMaterialSpriteManager.GetSprite(this.material.itemId);
            this.thumbImage.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            this.thumbImage.SetNativeSize();

            this.having.SetActive(false);

            this.gradeIconImage.enabled = false;

            this.nameText.text = this.material.name;
        }
        else
        {
            this.GetComponent<CanvasGroup>().alpha = 0.0f;
        }
    }
}
