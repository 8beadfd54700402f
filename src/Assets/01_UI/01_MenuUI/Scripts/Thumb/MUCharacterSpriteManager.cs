/*
 * Looks up character standing sprites by numeric id in three variants: plain, dimmed and masked.
 * Each variant has its own sprite type, and every sprite is named by the id's decimal text.
 */
using UnityEngine;

public class MUCharacterSpriteManager{

	public static Sprite GetSprite(int id) {
		return LRSpriteLoadManager.GetSprite(LRSpriteType.CHARACTER_STAND, id.ToString());
	}

    public static Sprite GetDimedSprite(int id) {
        return LRSpriteLoadManager.GetSprite(LRSpriteType.CHARACTER_STAND_DIM, id.ToString());
    }

    public static Sprite GetMaskedSprite(int id) {
        return LRSpriteLoadManager.GetSprite(LRSpriteType.CHARACTER_STAND_MASK, id.ToString());
    }

}
