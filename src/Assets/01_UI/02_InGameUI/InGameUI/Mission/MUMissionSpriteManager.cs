/*
 * Maps four kinds of mission or condition enums to icon names and loads the matching sprite from
 * the common mission icon sheet. The compiler picks the public GetSprite overload from the
 * argument's enum type. That overload calls the matching private GetIconName and passes the name
 * to the shared sprite loader, which returns null when the sheet has no sprite of that name. The
 * mappings are many-to-one, so distinct categories can share one icon. Each switch has a default,
 * so every enum value yields some name.
 */
using UnityEngine;

public class MUMissionSpriteManager {

	/// <summary>
	/// 스킬 획득조건
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="skillConditionType">Skill condition type.</param>
	public static Sprite GetSprite(CharSkillDispatch.SkillConditionType skillConditionType) {
		// An unlisted condition still resolves to a name through the time-icon default, so a null
		// result means only that the sheet lacks that sprite.
		Sprite sprite = LRSpriteLoadManager.GetSprite (LRSpriteType.COMMON_MISSION_ICON, GetIconName(skillConditionType));
		return sprite;
	}

	/// <summary>
	/// 에피소드 미션
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="missionCategory">Mission category.</param>
    public static Sprite GetSprite(LREpisodeMissionCategory missionCategory) {
		// Unlisted episode categories get the left icon name, whereas the stage and party mappings
		// fall back to blueberry.
		Sprite sprite = LRSpriteLoadManager.GetSprite (LRSpriteType.COMMON_MISSION_ICON, GetIconName(missionCategory));
		return sprite;
	}

	/// <summary>
	/// 파티
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="partyCategory">Party category.</param>
    public static Sprite GetSprite(PartyCategory partyCategory) {
		// Party categories outside the six listed ones fall back to the blueberry icon.
		Sprite sprite = LRSpriteLoadManager.GetSprite (LRSpriteType.COMMON_MISSION_ICON, GetIconName(partyCategory));
		return sprite;
	}

	/// <summary>
	/// 스테이지
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="stageMissionCategory">Stage mission category.</param>
    public static Sprite GetSprite(LRStageMissionCategory stageMissionCategory) {
		// Stage categories use the largest mapping, and unlisted values also get the blueberry
		// icon.
		Sprite sprite = LRSpriteLoadManager.GetSprite (LRSpriteType.COMMON_MISSION_ICON, GetIconName(stageMissionCategory));
		return sprite;
	}

	/// <summary>
	/// Groups stage mission categories onto shared icons. Every obstacle variant and OBJECT_BOMB
	/// use the box icon, and the jump-related cases use bigjump.
	/// </summary>
	private static string GetIconName(LRStageMissionCategory stageMissionCategory) {
        switch (stageMissionCategory) {
            case LRStageMissionCategory.CHERRY_NORMAL:
                return "common_mission_icon_cherry";
            case LRStageMissionCategory.CHERRY_DOUBLE:
                return "common_mission_icon_cherryx2";
            case LRStageMissionCategory.CHERRY_BLUEBERRY:
                return "common_mission_icon_blueberry";
            case LRStageMissionCategory.CHERRY_RAINBOWCOIN:
                return "common_mission_icon_blueberry";
            case LRStageMissionCategory.CHERRY_MELON:
                return "common_mission_icon_melon";
            
			case LRStageMissionCategory.NPC_NORMAL:
				return "common_mission_icon_npc";
			
			// All nine obstacle variants share the box icon, so any obstacle member without a case
			// here shows the blueberry default instead.
			case LRStageMissionCategory.OBSTACLE_NORMAL:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_DESTRUCT:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_BOX:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_BARREL:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_SPACEBOX:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_PURPLECAR:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_PLANET:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_SALLYBOARD:
                return "common_mission_icon_box";
            case LRStageMissionCategory.OBSTACLE_PMUSHROOM:
                return "common_mission_icon_box";
			
			case LRStageMissionCategory.RUN_END:
				return "common_mission_icon_distance";
			case LRStageMissionCategory.RUN_TIME:
                return "common_mission_icon_time";

                // 조건미달 미션들
			case LRStageMissionCategory.CRASH_UNDER:
                return "common_mission_icon_breaking";
            case LRStageMissionCategory.JUMP_UNDER:
                return "common_mission_icon_bigjump";
			case LRStageMissionCategory.SLIDE_UNDER:
				return "common_mission_icon_slide";
			case LRStageMissionCategory.RECORD_SCORE:
				return "common_mission_icon_score";
			// CHERRY_UNDER reuses the plain cherry icon, and both jump-under cases reuse bigjump,
			// so the icon alone doesn't tell normal and under missions apart.
			case LRStageMissionCategory.CHERRY_UNDER:
				return "common_mission_icon_cherry";
			case LRStageMissionCategory.BIGJUMP_UNDER:
				return "common_mission_icon_bigjump";
			
			// OBJECT_BIGJUMP and OBJECT_SPEEDUP use the same icons as jump and speed goals
			// elsewhere, while OBJECT_BOMB joins the obstacles on the box icon.
			case LRStageMissionCategory.OBJECT_BIGJUMP:
				return "common_mission_icon_bigjump";
			case LRStageMissionCategory.OBJECT_SPEEDUP:
				return "common_mission_icon_speed";
			case LRStageMissionCategory.OBJECT_BOMB:
				return "common_mission_icon_box";
			
			// BOSS_NORMAL uses the sally icon, the same name that SALLY_ENTER gets in the episode
			// mapping.
			case LRStageMissionCategory.BOSS_NORMAL:
				return "common_mission_icon_sally";
			// Any stage category not listed above, including members added to the enum, shows the
			// blueberry icon.
			default:
				return "common_mission_icon_blueberry";
		}
	}

    /// <summary>
    /// PARTY_OBSTACLE maps to the breaking icon rather than box, matching DESTROY_OBSTACLE in the
    /// episode mapping.
    /// </summary>
    private static string GetIconName(PartyCategory partyCategory) {
        switch (partyCategory) {
		case PartyCategory.PARTY_BLUEBERRY:
            return "common_mission_icon_blueberry";
		case PartyCategory.PARTY_CHERRY:
            return "common_mission_icon_cherry";
		case PartyCategory.PARTY_COIN:
            return "common_mission_icon_coin";
		case PartyCategory.PARTY_DISTANCE:
            return "common_mission_icon_distance";
		case PartyCategory.PARTY_NPC:
            return "common_mission_icon_npc";
		case PartyCategory.PARTY_OBSTACLE:
            return "common_mission_icon_breaking";		
		default:
			return "common_mission_icon_blueberry";
        }
    }

    /// <summary>
    /// Gives most episode categories their own icon. The giant, fever, magnet, shield and tilt
    /// variants of the coin, cherry and destroy goals build their names as a mode word followed by
    /// a subject; for example, ACHIEVE_COIN_FEVER becomes common_mission_icon_fever_coin.
    /// </summary>
    private static string GetIconName(LREpisodeMissionCategory missionCategory) {
		switch (missionCategory) {
		case LREpisodeMissionCategory.ACHIEVE_DISTANCE:
			return "common_mission_icon_distance"; 
		case LREpisodeMissionCategory.ACHIEVE_SCORE:
			return "common_mission_icon_score"; 
		case LREpisodeMissionCategory.ACHIEVE_COIN:
			return "common_mission_icon_coin"; 
		case LREpisodeMissionCategory.GET_CAPSULE:
			return "common_mission_icon_capsule";  
		case LREpisodeMissionCategory.GET_CHERRY:
			return "common_mission_icon_cherry";  
		case LREpisodeMissionCategory.GET_BLUEBERRY:
			return "common_mission_icon_blueberry";  
		case LREpisodeMissionCategory.GET_MELON:
			return "common_mission_icon_melon";  
		case LREpisodeMissionCategory.GET_ALPHABET:
			return "common_mission_icon_alphabet";  
		case LREpisodeMissionCategory.GET_SHIELD:
			return "common_mission_icon_shield";  
		// Names don't always follow the category text: GET_COOKIE maps to the big icon and
		// GET_SHOES to the speed icon.
		case LREpisodeMissionCategory.GET_COOKIE:
			return "common_mission_icon_big";  
		case LREpisodeMissionCategory.GET_MAGNET:
			return "common_mission_icon_magnet";  
		case LREpisodeMissionCategory.GET_CHERRYMUFFIN:
			return "common_mission_icon_muffin";  
		case LREpisodeMissionCategory.GET_SHOES:
			return "common_mission_icon_speed";  
		case LREpisodeMissionCategory.SALLY_ENTER:
			return "common_mission_icon_sally"; 
		case LREpisodeMissionCategory.SALLY_ATTACK:
			return "common_mission_icon_sallyattack"; 
		case LREpisodeMissionCategory.SALLY_CLEAR:
			return "common_mission_icon_sallyclear";  
		// Destroying KURU uses the npc icon, which the NPC stage and party categories share.
		case LREpisodeMissionCategory.DESTROY_KURU:
			return "common_mission_icon_npc";  
		case LREpisodeMissionCategory.DESTROY_OBSTACLE:
			return "common_mission_icon_breaking";  
		case LREpisodeMissionCategory.DESTROY_WOODENBOX:
			return "common_mission_icon_box";  
		case LREpisodeMissionCategory.DESTROY_BARREL:
			return "common_mission_icon_barrel";  
		case LREpisodeMissionCategory.DESTROY_SPACEBOX:
			return "common_mission_icon_spacebox";  
		// The jump pedal reuses bigjump, while the speed pedal uses platform rather than the speed
		// icon that GET_SHOES gets.
		case LREpisodeMissionCategory.USE_JUMPPEDAL:
			return "common_mission_icon_bigjump";  
		case LREpisodeMissionCategory.USE_SPEEDPEDAL:
			return "common_mission_icon_platform";  
		case LREpisodeMissionCategory.ACHIEVE_COMBO:
			return "common_mission_icon_combo";	
		case LREpisodeMissionCategory.USE_SKILL:
			return "common_mission_icon_skill";  
		// Giant variants put cookie in the name; for example, ACHIEVE_COIN_GIANT becomes
		// common_mission_icon_cookie_coin and DESTROY_KURU_GIANT becomes
		// common_mission_icon_cookie_npc.
		case LREpisodeMissionCategory.ACHIEVE_COIN_GIANT:
			return "common_mission_icon_cookie_coin";  
		case LREpisodeMissionCategory.ACHIEVE_COIN_FEVER:
			return "common_mission_icon_fever_coin";  
		case LREpisodeMissionCategory.ACHIEVE_COIN_MAGNET:
			return "common_mission_icon_magnet_coin";  
		case LREpisodeMissionCategory.ACHIEVE_COIN_SHIELD:
			return "common_mission_icon_shield_coin";  
		case LREpisodeMissionCategory.ACHIEVE_COIN_TILT:
			return "common_mission_icon_tilt_coin";  
		case LREpisodeMissionCategory.GET_CHERRY_GIANT:
			return "common_mission_icon_cookie_cherry";  
		case LREpisodeMissionCategory.GET_CHERRY_FEVER:
			return "common_mission_icon_fever_cherry";  
		case LREpisodeMissionCategory.GET_CHERRY_MAGNET:
			return "common_mission_icon_magnet_cherry";  
		case LREpisodeMissionCategory.GET_CHERRY_SHIELD:
			return "common_mission_icon_shield_cherry";  
		case LREpisodeMissionCategory.GET_CHERRY_TILT:
			return "common_mission_icon_tilt_cherry";  
		case LREpisodeMissionCategory.DESTROY_KURU_GIANT:
			return "common_mission_icon_cookie_npc";  
		case LREpisodeMissionCategory.DESTROY_OBSTACLE_GIANT:
			return "common_mission_icon_cookie_obstacle";	
		case LREpisodeMissionCategory.DESTROY_KURU_FEVER:
			return "common_mission_icon_fever_npc";  
		case LREpisodeMissionCategory.DESTROY_OBSTACLE_FEVER:
			return "common_mission_icon_fever_obstacle";	
		// Unlisted episode categories get the left icon, a name that no other mapping in this
		// class returns.
		default:
			return "common_mission_icon_left";
		}
	}
	
	/// <summary>
	/// 스킬 획득조건 아이콘
	/// </summary>
	/// <returns>The icon name.</returns>
	/// <param name="missionCategory">Mission category.</param>
    private static string GetIconName(CharSkillDispatch.SkillConditionType missionCategory) {
		// Duration and the default both give the time icon, so an unlisted condition looks the
		// same as a duration condition.
		switch (missionCategory) {
		case CharSkillDispatch.SkillConditionType.Duration:
			return "common_mission_icon_time";
		case CharSkillDispatch.SkillConditionType.JumpCount:
			return "common_mission_icon_bigjump";
		case CharSkillDispatch.SkillConditionType.Distance:
			return "common_mission_icon_distance";
		case CharSkillDispatch.SkillConditionType.Cherry:
			return "common_mission_icon_cherry";
		case CharSkillDispatch.SkillConditionType.Combo:
			return "common_mission_icon_combo";
		// SlideCount has no body and falls through to SlidingCherry, so both return the slide
		// icon.
		case CharSkillDispatch.SkillConditionType.SlideCount:
		case CharSkillDispatch.SkillConditionType.SlidingCherry:
			return "common_mission_icon_slide"; 			
		case CharSkillDispatch.SkillConditionType.NpcHit:
			return "common_mission_icon_npc";
		default:
			return "common_mission_icon_time";
		}
	}
}
