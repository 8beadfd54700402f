/*
 * Fetches badge sprites by id. Normal badges are named by the id, and profile badges by the id
 * plus _profile; for example, id 3 gives 3_profile.
 */
using UnityEngine;

public class MUBadgeSpriteManger
{
	public const string POSTFIX_PROFILE = "_profile";

	public static Sprite GetSprite(int id) {
		return LRSpriteLoadManager.GetSprite (LRSpriteType.BADGE_NORMAL, id.ToString ());
	}

	public static Sprite GetProfileSprite(int id) {   
		return LRSpriteLoadManager.GetSprite (LRSpriteType.BADGE_PROFILE,  id.ToString () + POSTFIX_PROFILE);
	}
}
