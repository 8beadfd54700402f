/*
 * Builds reward sprite names as a prefix, a body and an optional postfix, then loads them from the
 * common reward sheet. The display context picks the prefix. The body is text derived from a
 * reward, a raw item id, or a currency member name. POSTFIX_OFF is a ready-made postFix value.
 */
using UnityEngine;

public class MURewardSpriteManager {
	    
	public const string POSTFIX_OFF = "_off";

    public enum RewardSpriteType {
		Common,
		Boost,
		Quest,
		Capsule,
		Mail
	}

    public static Sprite GetSprite(RewardSpriteType type, LRReward reward, string postFix = "") {
		// For example, Mail with a CHARACTER reward of id 5 and POSTFIX_OFF gives
		// mailbox_item_5_off.
		string spriteName = string.Format("{0}{1}{2}", GetPrefix(type), GetBodyText(reward), postFix);
		return LRSpriteLoadManager.GetSprite(LRSpriteType.COMMON_REWARD, spriteName);
	}

	public static Sprite GetSprite(RewardSpriteType type, int itemId, string postFix = "") {
		string spriteName = string.Format("{0}{1}{2}", GetPrefix(type), itemId, postFix);
		return LRSpriteLoadManager.GetSprite(LRSpriteType.COMMON_REWARD, spriteName);
	}
	
	public static Sprite GetSprite(RewardSpriteType type, LRCurrencyType currencyType, string postFix = "") {
		// The currency enum's member name forms the body, the same text that GetBodyText produces
		// for a CURRENCY reward.
		string spriteName = string.Format("{0}{1}{2}", GetPrefix(type), currencyType.ToString(), postFix);
		return LRSpriteLoadManager.GetSprite(LRSpriteType.COMMON_REWARD, spriteName);
	}
	
	private static string GetPrefix(RewardSpriteType type) {
		switch(type) {
		case RewardSpriteType.Common:
			return "reward_common_";
		case RewardSpriteType.Boost:
			return "reward_boost_";
		case RewardSpriteType.Quest:
			return "reward_quest_";
		case RewardSpriteType.Capsule:
			return "result_capsule_reward_";
		case RewardSpriteType.Mail:
			return "mailbox_item_";
		default:
			// An unknown type gives no prefix, so the name starts directly with the body.
			return string.Empty;
		}
	}
	
	private static string GetBodyText(LRReward reward) {
		string text = string.Empty;
		
		// Currency and ticket ids are cast to their enums and rendered as member names; an id with
		// no matching member renders as its number. Any category not listed leaves the body empty,
		// so the name is just the prefix plus the postfix.
		switch(reward.category) {
		case ItemCategory.CHARACTER:
			text = reward.itemId.ToString();
			break;
		case ItemCategory.CURRENCY:
			text = ((LRCurrencyType)reward.itemId).ToString();
			break;
		case ItemCategory.EFFECT:
			text = reward.itemId.ToString();
			break;
		case ItemCategory.TICKET:
			text = ((LRTicketType)reward.itemId).ToString();
			break;
		case ItemCategory.EXP:
            text = "EXP";
			break;
		}
		return text;
	}
}
