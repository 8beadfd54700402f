/// <summary>
/// Each member is paired with an audio controller prefab path through its SoundPrefabPath
/// attribute. The numbers are explicit and grouped in bands of ten: 1–2 for menu and tutorial,
/// 11–13 for in-game common and UI, 21–24 for characters, and 31–37 for themes and the stage
/// mission. Each band leaves room for new members. No member is 0, so a default-initialized value
/// matches no member and carries no attribute.
/// </summary>
public enum SoundComponentType
{
	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Menu")]
	MENU = 1,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Tutorial")]
	TUTORIAL = 2,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_InGameCommon")]
	INGAME_COMMON = 11,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_InGameUI")]
	INGAME_UI = 12,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_InGameUI_Result")]
	INGAME_UI_RESULT = 13,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Cha_Brown")]
	CHARACTER_BROWN = 21,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Cha_Cony")]
	CHARACTER_CONY = 22,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Cha_Jessica")]
	CHARACTER_JESSICA = 23,
	
	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Cha_Leonard")]
	CHARACTER_LEONARD = 24,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Theme1")]
	THEME_1 = 31,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Theme2")]
	THEME_2 = 32,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Theme3")]
	THEME_3 = 33,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Theme4")]
	THEME_4 = 34,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Theme5")]
	THEME_5 = 35,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Theme6")]
	THEME_6 = 36,

	[SoundPrefabPath("01_Prefabs/06_Sound/AudioController_Stage")]
	STAGEMISSION = 37,
}
