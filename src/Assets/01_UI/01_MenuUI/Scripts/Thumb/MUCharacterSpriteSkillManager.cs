/*
 * Builds skill icon names from an id or a category string and fetches them from the shared sprite
 * loader. When dimed is set, it switches to the dimmed sprite type and adds a _dim suffix.
 */
using UnityEngine;

public class MUCharacterSkillSpriteManager {

	private const string SKILL_ICON_NAME_FORMAT = "skill_{0}";
    private const string SKILL_DIMED_ICON_NAME_FORMAT = "skill_{0}_dim";
    /// <summary>
    /// For id 12 the name is skill_12, or skill_12_dim from the dim sprite type when dimed is true.
    /// A name absent from the sheet yields null.
    /// </summary>
    public static Sprite GetSprite(int id, bool dimed = false) {
        if (dimed) {
            return LRSpriteLoadManager.GetSprite(LRSpriteType.CHARACTER_SKILL_DIM, string.Format(SKILL_DIMED_ICON_NAME_FORMAT, id));
        } else {
            return LRSpriteLoadManager.GetSprite(LRSpriteType.CHARACTER_SKILL, string.Format(SKILL_ICON_NAME_FORMAT, id));
        }
	}

    /// <summary>
    /// 스킬 알파벳 이름으로 스킬 이미지 가져오기
    /// </summary>
    /// <returns>The sprite.</returns>
    /// <param name="tierSkillCategory">Tier skill category.</param>
    public static Sprite GetSprite(string tierSkillCategory, bool dimed = false) {
        // Uses the same naming as the id overload, with the category text inserted unchanged; for
        // example, A gives skill_A or skill_A_dim.
        if (dimed) {
            return LRSpriteLoadManager.GetSprite(LRSpriteType.CHARACTER_SKILL_DIM, string.Format(SKILL_DIMED_ICON_NAME_FORMAT, tierSkillCategory));
        } else {
            return LRSpriteLoadManager.GetSprite(LRSpriteType.CHARACTER_SKILL, string.Format(SKILL_ICON_NAME_FORMAT, tierSkillCategory));
        }
    }
}
