/*
 * Displays one character cell in the grid, and setting Character re-renders it at once. Owned or
 * free-chance characters show the enabled panel with portrait, level, grade, stars and free-chance
 * marks, and others show the dimmed panel. A null character hides both panels, which is how an
 * odd-length list leaves an empty right cell. Run and relay marks follow the current runner slots.
 * Update re-renders once a second when the free-chance mark is still visible but the character no
 * longer has free chance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterListItemSingle : UEListComponent
{
    [SerializeField]
    private CanvasGroup enabledBg;

    [SerializeField]
    private Image thumbImageEnabled;

    [SerializeField]
    private Text levelText;

    [SerializeField]
    private Text nameTextEnabled;

    [SerializeField]
    private GridLayoutGroup starsEnabled;
    [SerializeField]
    private GameObject starEnabledPrefab;

    [SerializeField]
    private GameObject starDisabledPrefab;

    [SerializeField]
    private Image newMark;

    [SerializeField]
    private GameObject runMark;

    [SerializeField]
    private GameObject relayMark;

    [SerializeField]
    private GameObject runEffect;

    [SerializeField]
    private Image gradeIcon;

    [SerializeField]
    private Image standImage;
    
    [SerializeField]
    private Image freeChanceBg;

    [SerializeField]
    private Image freeChanceMark;

    [SerializeField]
    private Sprite[] standSprites;

    [SerializeField]
    private CanvasGroup disabledBg;

    [SerializeField]
    private Image thumbImageMask;

    [SerializeField]
    private Image thumbImageDisabled;

    [SerializeField]
    private Text nameTextDisabled;

    [SerializeField]
    private Image gradeIconDisabled;

    [SerializeField]
    private Sprite[] gradeIconSprites;


    private LRCharacter character;
    public LRCharacter Character
    {
        get { return character; }
        set
        {
            character = value;
            SetData();
        }
    }

    public void OnClick()
    {
        // An empty cell ignores clicks.
        if (character == null)
        {
            return;
        }

        MUCharacterPop.ShowPop(character, character.having, false);
    }


    public void UpdateData()
    {
        SetData();
    }
    private int lastSecond;
    protected override void Update()
    {
        base.Update();
        // Compares whole seconds since level load, so the check below runs at most once per second
        // instead of every frame.
        if ((int)Time.timeSinceLevelLoad != lastSecond)
        {
            lastSecond = (int)Time.timeSinceLevelLoad;
            // Re-renders only when free chance has ended while its mark is still shown, which
            // switches the cell to its owned or dimmed look.
            if (character != null && freeChanceMark.enabled && !character.freeChance)
            {
                SetData();
                
            }
           
        }
    }

    private void SetData()
    {
        if (character == null)
        {
            enabledBg.alpha = 0; 
            disabledBg.alpha = 0;
            return;
        }

        bool freeChance = character.freeChance;
        bool having = character.having;
        bool isRunChacara = character.itemId == GameInfoManager.Runner;
        bool isRelayChacara = character.itemId == GameInfoManager.SecondRunner
            || character.itemId == GameInfoManager.ThirdRunner;

        enabledBg.alpha = having || freeChance ? 1 : 0;
        disabledBg.alpha = having || freeChance ? 0 : 1;

        if (having || freeChance)
        {
          
            thumbImageEnabled.sprite = MUCharacterSpriteManager.GetSprite(character.itemId);
            thumbImageEnabled.SetNativeSize();

            newMark.enabled = character.isNew;

            nameTextEnabled.text = character.name;
            levelText.text = string.Format("{0}{1}", LRLocalize.GetText(LRLanguage.TextType.WORD_LV), character.level);

            // Grade is 1-based: grade 1 uses gradeIconSprites[0], so grade must be at least 1 and
            // no more than the array length.
            gradeIcon.sprite = gradeIconSprites[character.grade - 1];
            gradeIcon.SetNativeSize();

            SetStar(character.skillLevel, freeChance);

            freeChanceBg.enabled = freeChance;
            freeChanceMark.enabled = freeChance;
        }
        else
        {
            
            thumbImageDisabled.sprite = MUCharacterSpriteManager.GetDimedSprite(character.itemId);
            thumbImageDisabled.SetNativeSize();

            nameTextDisabled.text = character.name;

            gradeIconDisabled.sprite = gradeIconSprites[character.grade - 1];
            gradeIconDisabled.SetNativeSize();

            SetStar(character.skillLevel, false);
        }

        // The run effect needs both ownership and the runner slot; the marks depend on the slot
        // only.
        runEffect.SetActive(having && isRunChacara);
        runMark.SetActive(isRunChacara);
        relayMark.SetActive(isRelayChacara);
        // standSprites is indexed 0 for no slot, 1 for runner and 2 for either relay slot, so it
        // needs at least three entries.
        if (isRunChacara)
        {
            standImage.sprite = standSprites[1];
        }
        else if (isRelayChacara)
        {
            standImage.sprite = standSprites[2];
        }
        else
        {
            standImage.sprite = standSprites[0];
        }

        standImage.SetNativeSize();
    }

    /// <summary>
    /// Rebuilds the star row. It removes the existing star objects, then creates MAX_STAR_COUNT
    /// stars, where the first count use the enabled prefab. For example, skill level 2 gives two
    /// enabled stars followed by disabled ones.
    /// </summary>
    private void SetStar(int count,bool freeChance = false)
    {
        
            if (character.having || freeChance)
            {

                for (int i = 0; i < starsEnabled.transform.childCount; i++)
                {
                    Destroy(starsEnabled.transform.GetChild(i).gameObject);
                }

                for (int i = 0; i < LRCharacter.MAX_STAR_COUNT; i++)
                {
                    GameObject star = Instantiate(i < count ? starEnabledPrefab : starDisabledPrefab) as GameObject;
                    // After reparenting, the stars are reset to unit scale and zero position, and
                    // the GridLayoutGroup then places them.
                    star.GetComponent<RectTransform>().SetParent(starsEnabled.transform);
                    star.GetComponent<RectTransform>().localScale = Vector3.one;
                    star.GetComponent<RectTransform>().localPosition = Vector3.zero;
                }
            }

        
    }
}
