/*
 * Popup announcing a newly opened skill. Show displays it, takes the icon from the skill category
 * name and fills a localized message with the skill name. It then asks the tutorial manager to
 * check the new-skill tutorial. OnClickOkay closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterSkillOpenPop : UEPopup 
{
    [SerializeField]
    private Image skillIcon;

    [SerializeField]
    private Text msgText;

    private AddSKill skill;


    public static void ShowPop(AddSKill skill)
    {
        LRUIManager.GetInstantiateComponent<MUCharacterSkillOpenPop>(UIComponents.MENU_CHARACTER_SKILL_OPEN_POP).Show(skill);
    }

	public void OnClickOkay()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void Show(AddSKill skill)
    {
        base.Show(DEFAULT_TWEEN_DURATION, true);
        this.skill = skill;
        SetData();
        LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_CHARACTER_NEW_SKILL);
    }

    private void SetData()
    {
        skillIcon.overrideSprite = MUCharacterSkillSpriteManager.GetSprite(skill.skillCategory.ToString(),false);
        skillIcon.SetNativeSize();
        msgText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_SKILL_OPENED), skill.name);
    }
}
