/*
 * Loads sprites by sprite type and name, where each LRSpriteType member carries a SpriteLocation
 * attribute giving the resource path of its sprite set. On first use, GetSprite loads a type's
 * whole set and caches it in a static dictionary keyed by the type's name. It then scans that set
 * for a sprite with the exact name. PreLoad fills the cache for every type at once, and ClearCache
 * empties it so the next lookup reloads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class LRSpriteLoadManager : GameObjectSingleton<LRSpriteLoadManager> {

	#region cache
	
	private static Dictionary<string, Sprite[]> spriteCache = new Dictionary<string, Sprite[]>();

	// single image only
	public static Sprite GetSingleSprite(LRSpriteType location, string name) {
		// Reads the member's SpriteLocation attributes by reflection and uses the first one's
		// path. This path bypasses the cache and loads one sprite directly.
		var localPath = (typeof(LRSpriteType).GetField(location.ToString()).GetCustomAttributes(typeof(SpriteLocation), false)) as SpriteLocation[];

		return AssetBundleManager.ResourcesLoadSprite(localPath[0].LocalPath, name);
	}

	public static Sprite GetSprite(LRSpriteType location, string name) {
		Sprite[] sprites = null;
			
		spriteCache.TryGetValue(location.ToString(), out sprites);
		if(sprites == null) {
            var localPath = (typeof(LRSpriteType).GetField(location.ToString()).GetCustomAttributes(typeof(SpriteLocation), false)) as SpriteLocation[];
                    
			sprites = AssetBundleManager.ResourcesLoadSprites(localPath[0].LocalPath);
			spriteCache.Add(location.ToString(), sprites);
		}

		if(sprites != null) {
			// Scans the cached set linearly with a case-sensitive name match. The first match
			// wins, and no match returns null.
			for(int i = 0, leng = sprites.Length; i < leng; i++) {
				if(sprites[i].name.Equals(name)) {
					return sprites[i];
				}
			}
		}

		return null;
	}

	public static void PreLoad() {
		// Clearing first is needed because Dictionary.Add throws on a key that is already present.
		spriteCache.Clear();

		foreach(LRSpriteType spriteType in Enum.GetValues(typeof(LRSpriteType)) as LRSpriteType[]) {
			var localPath = (typeof(LRSpriteType).GetField(spriteType.ToString()).GetCustomAttributes(typeof(SpriteLocation), false)) as SpriteLocation[];

			Sprite[] sprites = AssetBundleManager.ResourcesLoadSprites(localPath[0].LocalPath);
			
			spriteCache.Add(spriteType.ToString(), sprites);
		}
	}

	public static void ClearCache() {
		spriteCache.Clear();
	}
	#endregion
}
