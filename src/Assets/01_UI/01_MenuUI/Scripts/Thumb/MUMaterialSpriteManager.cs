/*
 * Fetches a material thumbnail sprite named material_ followed by the id; for example, id 7 gives
 * material_7.
 */
using UnityEngine;

public  class MUMaterialSpriteManager {

	private const string MATERIAL_ICON_NAME_FORMAT = "material_{0}";
	
    public static Sprite GetSprite(int id) {
	
		return LRSpriteLoadManager.GetSprite(LRSpriteType.MATERIAL_THUMB, string.Format(MATERIAL_ICON_NAME_FORMAT, id));
	}

}
