/*
 * Holds a static, hard-coded table of per-action sound and effect settings, grouped by an integer
 * group ID. LoadTable builds group 0 as the full default set and group 1 with only a Jump
 * override, and GetActionData falls back to group 0 for any action a group lacks. Each entry is a
 * CharActionData whose fields are set once in its constructor and read through getters. Lookups
 * made before LoadTable log a message and return null.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharActionData
{
	private string soundKey = string.Empty;
	public string SoundKey
	{
		get { return soundKey; }
	}

	private SpawnPoolType poolType = SpawnPoolType.None;
	public SpawnPoolType PoolType
	{
		get { return poolType; }
	}

	private string fxKey = string.Empty;
	public string FxKey
	{
		get { return fxKey; }
	}

	private float fxPlayTime;
	public float FxPlayTime
	{
		get { return fxPlayTime; }
	}

	private eFXNodeKey fxNodeKey;
	public eFXNodeKey FxNodeKey
	{
		get { return fxNodeKey; }
	}

    private static readonly char[] FOLDER_DELIMITER = new char[] { '\\', '/' };
	private string prefabpath ;
	public string PrefabPath
	{
		get { return prefabpath; }
	}

	public CharActionData(string soundKey = "", SpawnPoolType poolType = SpawnPoolType.None, string prefabPath = "", float fxPlayTime = 0.0f, eFXNodeKey fxNodeKey = eFXNodeKey.None )
	{
		this.soundKey = soundKey;
		this.poolType = poolType;
		this.fxPlayTime = fxPlayTime;
		this.fxNodeKey = fxNodeKey;
        // FxKey is the text after the last slash or backslash, or the whole path when there is
        // none. Example: "01_Prefabs/05_Effect/E_Landing" gives "E_Landing", and an empty path
        // gives an empty key.
        int slashindex = prefabPath.LastIndexOfAny( FOLDER_DELIMITER );
        if ( slashindex >= 0)
            this.fxKey = prefabPath.Substring(slashindex + 1);
		else
	        this.fxKey = prefabPath;
		prefabpath = prefabPath;
	}
}

public class ContainerDataCharActionTable
{
	/// <summary>
	/// The outer key is the group ID and the inner key is the action; it stays null until LoadTable
	/// runs, which is what DataLoaded reports.
	/// </summary>
	private static Dictionary<int, Dictionary<CharActionType, CharActionData>> dicDataGroup;

	public static Dictionary<int, Dictionary<CharActionType, CharActionData>> DicDataGroup
	{
		get {return dicDataGroup;}
	}

	public static bool DataLoaded
	{
		get { return dicDataGroup != null; }
	}

	public static CharActionData GetActionData(int groupID, CharActionType actionType)
	{
        if(dicDataGroup == null)
        {
            Debug.Log("dicDataGroup is null " + actionType.ToString());
            return null;
        }
		// && binds tighter than ||, so the lookup falls back to group 0 when a positive group is
		// missing or when an existing group lacks the action. Examples: group 1 with Jump stays in
		// group 1, while group 1 with Move and group 5 both read group 0. A missing negative group
		// is not redirected and yields null.
		if (groupID > 0 && !dicDataGroup.ContainsKey(groupID) || dicDataGroup.ContainsKey(groupID) && !dicDataGroup[groupID].ContainsKey(actionType))
        {
            groupID = 0;
        }

		if (dicDataGroup.ContainsKey(groupID))
		{
			CharActionData kData = null;

			// TryGetValue leaves kData null when group 0 also lacks the action.
			dicDataGroup[groupID].TryGetValue(actionType, out kData);
			return kData;
		}

		return null;
	}

	/// <summary>
	/// Replaces the whole table on each call. Dictionary.Add throws on a repeated key, so each
	/// action may appear only once per group.
	/// </summary>
	public static void LoadTable()
	{
		dicDataGroup = new Dictionary<int, Dictionary<CharActionType, CharActionData>>();

		Dictionary<CharActionType, CharActionData> actionInfo = new Dictionary<CharActionType, CharActionData>();

		actionInfo.Add(CharActionType.Jump, new CharActionData("game_c_jump", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
        actionInfo.Add(CharActionType.Slide, new CharActionData("game_c_slide", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
        actionInfo.Add(CharActionType.Landing, new CharActionData(string.Empty ,SpawnPoolType.FXPool, "01_Prefabs/05_Effect/E_Landing", 0.0f, eFXNodeKey.D_Bottom));
        actionInfo.Add(CharActionType.AttackBoss, new CharActionData(string.Empty, SpawnPoolType.FXPool, "01_Prefabs/05_Effect/E_ItemSpark_01", 0.0f, eFXNodeKey.D_Front));
        actionInfo.Add(CharActionType.SideClash, new CharActionData("game_c_crash", SpawnPoolType.FXPool, "01_Prefabs/05_Effect/E_Clash", 0.0f, eFXNodeKey.None));
		actionInfo.Add(CharActionType.FrontClash, new CharActionData(string.Empty, SpawnPoolType.FXPool, "01_Prefabs/05_Effect/E_FrontClash", 0.0f, eFXNodeKey.D_Front));
		actionInfo.Add(CharActionType.Move, new CharActionData("game_c_move", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
		actionInfo.Add(CharActionType.JumpDown, new CharActionData("game_c_move", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));

		actionInfo.Add(CharActionType.Walk, new CharActionData("game_c_footstep_1" , SpawnPoolType.FXPool, string.Empty, 0.0f , eFXNodeKey.None));
		actionInfo.Add(CharActionType.Giant_Walk, new CharActionData("game_c_footstep_2" , SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));

        actionInfo.Add(CharActionType.Run, new CharActionData(string.Empty, SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
		actionInfo.Add(CharActionType.BossClear, new CharActionData("boss_c_clear", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
		actionInfo.Add(CharActionType.BossPass, new CharActionData("boss_c_pass", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));

		actionInfo.Add(CharActionType.TiltSlide_rotate1, new CharActionData("tilt_c_slide_a", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
		actionInfo.Add(CharActionType.TiltSlide_rotate2, new CharActionData("tilt_c_slide_b", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
		actionInfo.Add(CharActionType.TiltRail_Smile, new CharActionData("tilt_c_rail_a", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
		actionInfo.Add(CharActionType.TiltRail_ShakeArm, new CharActionData("tilt_c_rail_b", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));
        actionInfo.Add(CharActionType.Run_Face, new CharActionData("game_c_face", SpawnPoolType.FXPool, string.Empty, 0.0f, eFXNodeKey.None));

        dicDataGroup.Add(0, actionInfo); // 기본

		actionInfo = new Dictionary<CharActionType, CharActionData>();

		// Group 1 overrides only Jump, keeping the same sound but adding an effect prefab and a
		// node key; every other action resolves to group 0.
		actionInfo.Add(CharActionType.Jump, new CharActionData("game_c_jump", SpawnPoolType.FXPool, "01_Prefabs/05_Effect/E_Turbo_00", -1f, eFXNodeKey.D_Muliti_Left));

		dicDataGroup.Add(1, actionInfo); // 마이너
	}
}
