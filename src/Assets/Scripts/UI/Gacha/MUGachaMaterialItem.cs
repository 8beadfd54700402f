/*
 * Shows one material draw result: its name with the gained amount, its sprite and a circle effect.
 * Setting Result stores the material and redraws at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUGachaMaterialItem : MonoBehaviour
{
    [SerializeField] private Image circleEffectImage;
    [SerializeField] private Image materialImage;
    [SerializeField] private Text nameText;

    [SerializeField] private Sprite normalCircleEffectSprite;
    [SerializeField] private Sprite premiumCircleEffectSprite;

    LRMaterial resultMaterial;

    public LRMaterial Result
    {
        set
        {
            this.resultMaterial = value;
            this.SetData();
        }
    }

    void SetData()
    {
        // The amount goes on a second line after a plus sign, e.g. an amount of 3 shows +3.
        this.nameText.text = string.Format("{0}\n+{1}", this.resultMaterial.name, this.resultMaterial.amount);
        this.materialImage.sprite = MUMaterialSpriteManager.GetSprite(this.resultMaterial.itemId);
        this.materialImage.SetNativeSize();

        // Grade 2 or higher gets the premium circle; grade 1 or lower gets the normal one.
        if (this.resultMaterial.grade > 1)
        {
            this.circleEffectImage.sprite = this.premiumCircleEffectSprite;
        }
        else
        {
            this.circleEffectImage.sprite = this.normalCircleEffectSprite;
        }
        this.circleEffectImage.SetNativeSize();
    }
}
