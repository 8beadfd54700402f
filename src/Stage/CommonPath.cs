/*
 * Resource path constants for loading data and prefabs, plus helpers that build paths from them.
 * GetCharacterRes formats a character prefab path, loads it through AssetBundleManager and
 * instantiates it. When asked, it also binds an animator controller named by the character's
 * GameInfoDB record. GetMapFilePath picks a map file name per game mode and returns either a
 * resource-relative path or an absolute file path ending in .bytes.
 */
using UnityEngine;

public static class CommonPath
{
	public const string ASSETSRESOURCES = "Assets/02_InGame/Resources/";

	public const string RESOURCES = "/02_InGame/Resources/";
	
	public const string RES_XML = "06_Data/";
	public const string RES_STAGE_XML = "06_Data/stage/";
	public const string RES_TUTORIAL_XML = "06_Data/tutorial/";
	public const string RES_XML_FACEANIMATION_MULTIPLE = "FaceAnimationMultiple";
	public const string RES_XML_FACEANIMATION_BOSS = "FaceAnimationBoss";
	public const string RES_THEME_XML = "06_Data/Theme_XML/";
	public const string RES_THEME_BIN = "06_Data/Theme_Bin/";
	
	public const string RES_OBJECTPOOLMANAGER_XML = "06_Data/ObjectPoolManager_XML/";
	public const string RES_OBJECTPOOLMANAGER_BIN = "06_Data/ObjectPoolManager_Bin/";

	public const string RES_XML_NPC_WEAPON = "tb_multiple_weapon";
		
	public const string RES_MAPOBJECT_PREFABLIST_XML = "Assets/02_InGame/Resources/02_InGame/01_Prefabs";
	public const string RES_CAMERAMOVE_PREFABLIST_XML = "Assets/02_InGame/Resources/01_Prefabs";
	
	public const string RES_CHARACTER_MANAGER = "01_Prefabs/_Player";
	
	public const string RES_CURVEEDITOR = "01_Prefabs/CurveEditor/";
	public const string RES_CTRLSTAGE = "01_Prefabs/CtrlStage/";
	public const string RES_ACCESSORY = "01_Prefabs/03_Accessory/";
	public const string RES_CHARACTER = "01_Prefabs/04_Character/";
	public const string RES_CHARACTER_CONTROLLER = "01_Prefabs/15_Controller/";
	public const string UI_Atlas = "07_UI/UI_Component/U_Atlas/";
	public const string UI_CONTROLLER = "07_UI/UI_Controller/";
	public const string UI_WORLDOBJECT = "07_UI/UI_WorldObject/";

	public const string DUMMY_NPC_WEAPON_00 = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/D_Weapon_00";

	public  const string	OBJECT_POOL_MANAGER_XML_NAME_FORMAT = "ThemePool{0}";

	
	//-----------------------------------------------------------
	
	public const int	STAGE_THEME_START_NUMBER = 1001;
	
	//-----------------------------------------------------------
	
	public static string GetPathForStreamingAssets()
	{
		// Builds a jar:file URL into the archive at Application.dataPath, pointing at its assets
		// folder.
		return "jar:file://" + Application.dataPath + "!/assets";
	}
	
	//-----------------------------------------------------------
	
	public static GameObject GetCharacterRes(int charId , bool loadFlag )
	{
		GameObject retObj = null;
		string resPath;

		// Format 000# pads the id to at least four digits: charId 7 gives
		// "01_Prefabs/04_Character/O_CH_0007".
		resPath = string.Format("{0}O_CH_{1:000#}", RES_CHARACTER, charId);
		
		GameObject _pObj = AssetBundleManager.ResourcesLoad<GameObject>(resPath) as GameObject;

		// The returned object is the instantiated copy; the loaded prefab itself is not modified.
		retObj = Object.Instantiate(_pObj) as GameObject;
		
		// 컨트롤러 세팅을 해야 할 때
		if( loadFlag )
		{
			// 본인의 컨트롤러 이름을 설정한다.
			LRCharacter character = null;
			// The record is fetched by passing a new LRCharacter built from charId, and its
			// controller field supplies the name part of the controller asset path.
			character = GameInfoDB.GetCharacter(new LRCharacter(charId));
			// Produces "01_Prefabs/15_Controller/CH_<controller>_Controller".
			Object controller = AssetBundleManager.ResourcesLoad(string.Format("{0}CH_{1}_Controller",RES_CHARACTER_CONTROLLER,character.controller));
			RuntimeAnimatorController controllerAsset = controller as RuntimeAnimatorController;
			// If the asset is not a RuntimeAnimatorController, or the instance has no Animator,
			// the instance keeps the controller its prefab had.
			if( controllerAsset != null )
			{
				Animator animator = retObj.GetComponent<Animator>();
				if( animator != null ) animator.runtimeAnimatorController = controllerAsset;
			}
		}
		return retObj;
	}
	
	//-----------------------------------------------------------
	
	public static string GetMapFilePath(LRInGameMode mode, bool fullpath, int map_id, int sub_id = -1)
	{
		// With fullpath the prefix is the absolute Application.dataPath plus RESOURCES; otherwise
		// the path stays relative to a Resources folder.
		string filename = (fullpath) ? Application.dataPath + RESOURCES : string.Empty;
		string path = null;
		
		switch (mode)
		{
		case LRInGameMode.INGAME_MODE_TUTORIAL:
			path = string.Format("{0}{1}tutorial_{2:D3}", filename, RES_TUTORIAL_XML, map_id);
			break;
		case LRInGameMode.INGAME_MODE_STAGEMISSION:
			// Placeholder {2} is used twice: map_id 3 and sub_id 2 give
			// "06_Data/stage/3/stage_3_2".
			path = string.Format("{0}{1}{2}/stage_{2}_{3}", filename, RES_STAGE_XML, map_id, sub_id);
			break;
		case LRInGameMode.INGAME_MODE_NORMAL:
		case LRInGameMode.INGAME_MODE_PARTYTIME:
		default:
			// Ids below 101 are shifted up by one: map_id 4 gives "06_Data/map_005", while map_id
			// 120 gives "06_Data/map_120".
			if (map_id < 101) // 구맵
				path = string.Format("{0}{1}map_{2:D3}", filename, RES_XML, map_id + 1);
			else // 신맵
				path = string.Format("{0}{1}map_{2:D3}", filename, RES_XML, map_id);
			break;
		}
		
		// Only the absolute form gets the .bytes extension; the relative form has none.
		return fullpath ? path + ".bytes" : path;
	}
}
