/*
 * Reads static game data from a local database and copies it into game model objects. Each lookup
 * builds a query text with numbered placeholders and passes an args array to
 * DBConnection.Instance.GetData. The args hold the table name constants first, then ids, levels
 * and the current language code, in placeholder order. Columns from the returned rows are cast to
 * their expected types and copied into the model. Localized text comes from the *_desc tables,
 * filtered by the language string from GetLanguageStr, and many text columns have literal "\n"
 * sequences turned into real line breaks. Some lookups chain others: GetCharacter pulls in max
 * stats, skill points, the skill and two add-skills, and GetChapterInfo builds a stage list that
 * loads rewards for each stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All members are static, so callers use them through the class name and need no component
/// instance.
/// </summary>
public class GameInfoDB : MonoBehaviour
{
	/// <summary>
	/// Each constant is placed into queries as a table name through the args array. Changing a
	/// value changes which table every query using that constant reads.
	/// </summary>
	public static readonly string TB_CHARACTER_INFO = "character_info";
	public static readonly string TB_CHARACTER_DESC = "character_desc";

	public static readonly string TB_CHARACTER_STAT = "character_stat";
	public static readonly string TB_CHARACTER_LEVEL_INFO = "character_level_info";

	public static readonly string TB_CHARACTER_SKILL = "character_skill";
	public static readonly string TB_CHARACTER_SKILL_DESC = "character_skill_desc";
	public static readonly string TB_CHARACTER_SKILLUP = "character_skillup";

	public static readonly string TB_CHARACTER_ADD_SKILL = "character_add_skill";
	public static readonly string TB_CHARACTER_ADD_SKILL_DESC = "character_add_skill_desc";

	public static readonly string TB_PRODUCT = "product";

	public static readonly string TB_THEME_INFO = "theme_info";
	public static readonly string TB_THEME_DESC = "theme_desc";

	// 드랍아이템
	public static readonly string TB_RANDOM_ITEM_KIND = "drop_kind";
	public static readonly string TB_RANDOM_ITEM_DETAIL = "drop_detail";

	public static readonly string TB_BONUS_INFO = "bonus_info";

	public static readonly string TB_TROPHY_UNLOCK = "trophy_unlock";

	public static readonly string TB_THEME_REWARD = "theme_reward";
	/* 퀘스트 */
	public static readonly string TB_QUEST_INFO = "quest_info";
	public static readonly string TB_QUEST_DESC = "quest_desc";
	/* 유져 이펙트 */
	public static readonly string TB_USEREFFECT_INFO = "user_effect_info";
	public static readonly string TB_USEREFFECT_DESC = "user_effect_desc";
	/* 발생 부스터 */
	public static readonly string TB_MATERIAL_INFO = "material_info";
	public static readonly string TB_MATERIAL_DESC = "material_desc";
	/* 즉사 부스터 */
	public static readonly string TB_INSTANT_ITEM_INFO = "instant_item_info";
	public static readonly string TB_INSTANT_ITEM_DESC = "instant_item_desc";
	/* 에피소드 미션 */
	public static readonly string TB_EPISODE_MISSION_INFO = "episode_mission_info";
	public static readonly string TB_EPISODE_MISSION_DESC = "episode_mission_desc";
	/* 파티 타임 */
	public static readonly string TB_PARTY_DESC = "party_desc";
	/* 배지 정보 */
	public static readonly string TB_BADGE_INFO = "badge_info";
	public static readonly string TB_BADGE_DESC = "badge_desc";
	public static readonly string TB_BADGE_EFFECT_DESC = "badge_effect_desc";

	/* 스테이지 정보 */
	public static readonly string TB_STAGE_INFO = "stage_info";
	public static readonly string TB_STAGE_REWARD = "stage_reward";
	public static readonly string TB_STAGE_REPLAY_REWARD = "stage_replay_reward";
	public static readonly string TB_STAGE_MISSION_DESC = "stage_mission_desc";
	/* 챕터 정보 */
	public static readonly string TB_CHAPTER_INFO = "chapter_info";
	public static readonly string TB_CHAPTER_REWARD = "chapter_reward";
	public static readonly string TB_CHAPTER_DESC = "chapter_desc";

	/* 메시지 데스크 */
	public static readonly string TB_MESSAGE_DESC = "message_desc";

	public static readonly string TB_COMBO_INFO = "combo_info";

	/* 보스 */
	public static readonly string TB_BOSS_INFO = "boss_info";

	public static readonly string	TB_GAMEPOINT_INFO  = "gamepoint_info";

	public static readonly string TB_EVENTPOS_INFO = "eventpos_info";

	/// <summary>
	/// Both backslash and forward slash count as path separators. Prefab paths stored in either
	/// style yield the part after the last separator.
	/// </summary>
	private static readonly char[] FOLDER_DELIMITER = new char[] { '\\', '/' };

	/// <summary>
	/// Returns the enum member name of the saved language. Every *_desc query compares its language
	/// column against this exact text, so the stored values must match the enum names.
	/// </summary>
	public static string GetLanguageStr()
	{
		LRLanguageCode code = MUPreference.GetLanguage();
		return code.ToString();
	}

	/// <summary>
	/// The update has no where clause, so it clears the new flag on every character row. GetData is
	/// called only for this side effect and its result is ignored.
	/// </summary>
	public static void ResetCharacterNew()
	{
		string sql = "update {0} set new = {1}";
		object[] args = new object[]
		{
			TB_CHARACTER_INFO,
			0
		};

		DBConnection.Instance.GetData(sql, args);
	}

	/// <summary>
	/// Sets the new flag to 1 for one character. GetCharacter reads the column back and sets isNew
	/// when the stored value is above zero.
	/// </summary>
	public static void SetCharacterNew(int itmeId)
	{
		string sql = "update {0} set new = {1} where item_id = {2}";
		object[] args = new object[]
		{
			TB_CHARACTER_INFO,
			1,
			itmeId
		};

		DBConnection.Instance.GetData(sql, args);
	}

	#region GET INFO
	/// <summary>
	/// Fills the passed character in place and returns the same object, or returns null when the
	/// joined query finds no row. cha.itemId, cha.level and cha.skillLevel must already be set,
	/// because the stat, skill point, skill and add-skill lookups all depend on them. A missing row
	/// in any of the four tables, including a desc row in the current language, makes the whole
	/// call return null.
	/// </summary>
	public static LRCharacter GetCharacter(LRCharacter cha)
	{
		string language = GetLanguageStr();

		// Placeholder {4} ties all four tables to the same item id. Placeholder {6} restricts both
		// the stat and level-info tables to the current level, so one row combines static info,
		// localized text, stats for this level and this level's upgrade cost.
		string sql = "select * from {0}, {1}, {2}, {3} where {0}.item_id = {4} and {1}.item_id = {4} and {2}.item_id = {4} and {3}.item_id = {4} and {1}.language = '{5}' and {2}.level = {6} and {3}.level = {6}";

		object[] args = new object[]
		{
			TB_CHARACTER_INFO,
			TB_CHARACTER_DESC,
			TB_CHARACTER_STAT,
			TB_CHARACTER_LEVEL_INFO,
			cha.itemId,
			language,
			cha.level
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		// Only the first row is read. With these filters, more rows would only come from duplicate
		// table entries, and those are ignored.
		DataRow row = rows[0];

		// Enum.Parse is case-sensitive and throws when char_type holds a name that is not an
		// LRCharacterType member.
		cha.characterType = (LRCharacterType)System.Enum.Parse(typeof(LRCharacterType), (string)row["char_type"]);
		cha.maxLevel = (int)row["max_level"];
		cha.maxSkillLevel = (int)row["max_skillup"];
		cha.maxTierLevel = (int)row["max_tier"];

		cha.sort = (int)row["sort"];
		cha.grade = (int)row["grade"];
		cha.gacha = (int)row["gacha_chk"];
		cha.isNew = (int)row["new"] > 0;
		cha.controller = (string)row["controller"];
		cha.lobbyController = (string)row["controller_lobby"];

		// There are up to three acquisition routes, and a negative type value marks an empty slot.
		// Example: get01_type 2, get02_type -1 and get03_type 0 give two entries, for slots 1 and
		// 3, in that order.
		int get01Type = (int)row["get01_type"];
		int get02Type = (int)row["get02_type"];
		int get03Type = (int)row["get03_type"];
		cha.getInfos = new List<LRGetInfo>();
		if (get01Type >= 0)
		{
			LRGetInfo getInfo = new LRGetInfo((LRGetType)get01Type, (int)row["get01"]);
			cha.getInfos.Add(getInfo);
		}
		if (get02Type >= 0)
		{
			LRGetInfo getInfo = new LRGetInfo((LRGetType)get02Type, (int)row["get02"]);
			cha.getInfos.Add(getInfo);
		}
		if (get03Type >= 0)
		{
			LRGetInfo getInfo = new LRGetInfo((LRGetType)get03Type, (int)row["get03"]);
			cha.getInfos.Add(getInfo);
		}

		// The two-character sequence backslash-n in stored text becomes a real newline for
		// display. short_desc is copied without this conversion.
		cha.name = ((string)row["name"]).Replace("\\n", "\n");
		cha.desc = ((string)row["description"]).Replace("\\n", "\n");
		cha.shortDesc = (string)row["short_desc"];

		// These are the stats at the current level. The max values come from a separate query at
		// maxLevel.
		cha.hp = (float)row["hp"];
		cha.power = (float)row["power"];
		cha.score = (float)row["score"];

		// This call must come after maxLevel is read from the row above, because maxLevel is the
		// level it queries.
		GetMaxStat(cha.itemId, cha.maxLevel, out cha.hpMax, out cha.powerMax, out cha.scoreMax);

		// curSkillExp is the point requirement at the current skill level and nextSkillExp the
		// requirement at the next level. When IsMaxSkillLevel reports true, both take the same
		// value instead of querying a level past the top. Example: grade 3 and skillLevel 2 query
		// (3,2) and then (3,3).
		cha.curSkillExp = GetCharacterSkillPoint(cha.grade, cha.skillLevel);
		if (cha.IsMaxSkillLevel())
		{
			cha.nextSkillExp = cha.curSkillExp;
		}
		else
		{
			cha.nextSkillExp = GetCharacterSkillPoint(cha.grade, cha.skillLevel + 1);
		}
		cha.skill = GetCharacterSkill(cha.itemId, cha.skillLevel);

		// Exactly four material slots are read, material0..material3 with amount0..amount3. Every
		// slot is added even if it holds no material, so the list always has four entries.
		cha.levelUpPrice = (int)row["amount"];
		cha.lvUpMatList = new List<LRCharacterLevelUpMaterialInfo>();
		for (int i = 0; i < 4; ++i)
		{
			LRCharacterLevelUpMaterialInfo mat = new LRCharacterLevelUpMaterialInfo();
			mat.itemId = (int)row[string.Format("material{0}", i)];
			mat.maxAmount = (int)row[string.Format("amount{0}", i)];

			cha.lvUpMatList.Add(mat);
		}

		// 어시스트
		cha.addSkills = new List<AddSKill>();
		// The format "00" pads the slot number, so the columns read are skill01 and skill02 with
		// their _lock columns. Each add-skill is loaded at the character's skill level, and
		// enabled is true when the lock column is above zero.
		for (int slot = 0; slot < 2; slot++)
		{
			AddSKill skill = GetCharacterAddSkill((int)row[string.Format("skill{0:00}", slot + 1)], cha.skillLevel);
			skill.enabled = (int)row[string.Format("skill{0:00}_lock", slot + 1)] > 0;
			cha.addSkills.Add(skill);
		}
		return cha;
	}

	// 최대 레벨의 스텟에 1.2배를 곱해 최대 스텟으로 사용한다
	private static void GetMaxStat(int itemId, int maxLevel, out float hp, out float power, out float score)
	{
		// When no stat row exists at maxLevel, all three outputs are 0. Example: hp 500 at max
		// level gives hpMax 600.
		string sql = "select * from {0} where {0}.item_id = {1} AND {0}.level = {2}";

		object[] args = new object[] 
		{
			TB_CHARACTER_STAT,
			itemId,
			maxLevel
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			hp = 0f;
			power = 0f;
			score = 0f;
			return;
		}

		DataRow row = rows[0];
		hp = (float)row["hp"] * 1.2f;
		power = (float)row["power"] * 1.2f;
		score = (float)row["score"] * 1.2f;
	}

	/// <summary>
	/// Skill and skill-desc rows are joined on both item id and level, so the localized text
	/// belongs to the same level as the values. Returns null without a row in the current language.
	/// skill_type is stored as an integer and cast directly to the enum, while other enum columns
	/// in this class are parsed by name.
	/// </summary>
	private static LRSkill GetCharacterSkill(int id, int level)
	{
		string language = GetLanguageStr();
		string sql = "select * from {0}, {1} where {0}.item_id = {1}.item_id and {0}.level = {1}.level and {0}.item_id = {2} and {0}.level = {3} and {1}.language = '{4}'";
		object[] args = new object[] 
		{
			TB_CHARACTER_SKILL,
			TB_CHARACTER_SKILL_DESC,
			id,
			level,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];
		LRSkill skill = new LRSkill()
		{
			name = (string)row["name"],
			skillCode = (string)row["skill_code"],
			skillPercent = (int)row["skill_percent"],
			skillValue1 = (float)row["skill_value01"],
			skillValue2 = (float)row["skill_value02"],
			skillDesc1 = ((string)row["skill_description_value01"]).Replace("\\n", "\n"),
			skillDesc2 = ((string)row["skill_description_value02"]).Replace("\\n", "\n"),
			skillType = (LRCharacterSkillType)(int)row["skill_type"],
		};

		return skill;
	}

	/// <summary>
	/// Returns the skillpoint for one grade and level pair, or 0 when no row exists. GetCharacter
	/// stores that 0 as the exp value.
	/// </summary>
	public static int GetCharacterSkillPoint(int grade, int level)
	{
		string sql = "select * from {0} where grade = {1} and level = {2}";
		object[] args = new object[]
		{
			TB_CHARACTER_SKILLUP,
			grade,
			level
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return 0;

		DataRow row = rows[0];

		return (int)row["skillpoint"];
	}

	/// <summary>
	/// The add-skill and desc tables are matched on item id and the lv column, and the description
	/// gets newline conversion. The object is created with false as its second constructor
	/// argument, and GetCharacter sets enabled afterwards from the lock column. skill_category must
	/// name an LRTierSkillCategory member or Enum.Parse throws. Returns null when no row matches.
	/// </summary>
	public static AddSKill GetCharacterAddSkill(int itemId, int skillLevel)
	{
		string language = GetLanguageStr();
		string sql = "select * from {0}, {1} where {0}.item_id = {2} and {1}.item_id = {2} and {0}.lv = {3} and {1}.lv = {3} and {1}.language = '{4}'";
		object[] args = new object[] {
			TB_CHARACTER_ADD_SKILL,
			TB_CHARACTER_ADD_SKILL_DESC,
			itemId,
			skillLevel,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		AddSKill addSKill = new AddSKill(itemId, false)
		{
			name = (string)row["name"],
			desc = ((string)row["description"]).Replace("\\n", "\n"),
			skillPercent = (int)row["skill_percentage"],
			skillValue1 = (float)row["skill_value01"],
			skillValue2 = (float)row["skill_value02"],
			skillCategory = (LRTierSkillCategory)System.Enum.Parse(typeof(LRTierSkillCategory), (string)row["skill_category"]),
		};

		return addSKill;
	}

	/// <summary>
	/// The pay type is matched by its enum name as quoted text. Returns 0 when no product row
	/// exists for that item, level and pay type. Every caller here passes GAME_MONEY.
	/// </summary>
	private static int GetProductPrice(int itemId, int level, PayType type)
	{
		string sql = "select * from {0} where {0}.item_id = {1} and {0}.item_level = {2} and {0}.pay_type = '{3}'";

		object[] args = new object[] 
		{
			TB_PRODUCT,
			itemId,
			level,
			type.ToString()
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return 0;

		DataRow row = rows[0];

		return (int)row["price"];
	}

	/// <summary>
	/// Fills the name and text for theme.themeNo in the current language. It then replaces each
	/// entry in theme.missions with the result of GetEpisodeMissionInfo, which can be null for a
	/// null entry or a mission without a row. When the theme has no row, it returns null before
	/// touching missions.
	/// </summary>
	public static LRTheme GetThemeInfo(LRTheme theme)
	{
		string language = GetLanguageStr();
		string sql = "select * from {0}, {1} where {0}.theme_no = {1}.theme_no and {0}.theme_no = {2} and {1}.language = '{3}'";
		object[] args = new object[]
		{
			TB_THEME_INFO,
			TB_THEME_DESC,
			theme.themeNo,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		theme.name = (string)row["name"];
		theme.desc = ((string)row["description"]).Replace("\\n", "\n");
		theme.shortDesc = ((string)row["short_desc"]).Replace("\\n", "\n");

		if (theme.missions != null)
		{
			for (int i = 0; i < theme.missions.Count; ++i)
			{
				theme.missions[i] = GetEpisodeMissionInfo(theme.missions[i]);
			}
		}
		return theme;
	}

	/// <summary>
	/// Builds one reward per row for the theme, in the order GetData returns them. With no rows it
	/// returns null rather than an empty list. item_category must name an ItemCategory member.
	/// </summary>
	public static List<LRThemeReward> GetThemeRewardList(int themeId)
	{
		string sql = "select * from {0} where {0}.theme_id = {1}";
		object[] args = new object[]
		{
			TB_THEME_REWARD,
			themeId
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		List<LRThemeReward> retList = new List<LRThemeReward>();
		for (int i = 0; i < rows.Count; ++i)
		{
			DataRow row = rows[i];

			LRThemeReward themeReward = new LRThemeReward(themeId);
			themeReward.rewardId = (int)row["reward_id"];
			themeReward.point = (int)row["point"];
			themeReward.category = (ItemCategory)System.Enum.Parse(typeof(ItemCategory), (string)row["item_category"]);
			themeReward.itemId = (int)row["item_id"];
			themeReward.amount = (int)row["amount"];
			retList.Add(themeReward);
		}

		return retList;
	}
	#endregion

	#region DROP ITEM
	/// <summary>
	/// Fills type, group id and rate for the drop kind whose id matches dropMission.id, and returns
	/// null if there is none. GetDropItemDetail takes that group_id to list the candidate items.
	/// </summary>
	public static LRDropRandomItem GetDropRamdomItem(LRDropRandomItem dropMission)
	{
		string sql = "select * from {0} where {0}.id = {1}";
		object[] args = new object[]
		{
			TB_RANDOM_ITEM_KIND,
			dropMission.id
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		dropMission.type = (int)row["type"];
		dropMission.group_id = (int)row["group_id"];
		dropMission.rate = (int)row["rate"];

		return dropMission;
	}

	/// <summary>
	/// Returns an empty list, not null, when the group has no rows. Each entry keeps both the
	/// stored path and the bare prefab name.
	/// </summary>
	public static List<LRRandomItem> GetDropItemDetail(int groupId)
	{
		string sql = "select * from {0} where {0}.group_id = {1}";
		object[] args = new object[]
		{
			TB_RANDOM_ITEM_DETAIL,
			groupId
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		List<LRRandomItem> retList = new List<LRRandomItem>();
		for (int i = 0; i < rows.Count; ++i)
		{
			DataRow row = rows[i];
			LRRandomItem drop = new LRRandomItem();
			drop.product_id = (int)row["product_id"];
			drop.amount = (int)row["amount"];
			drop.rate = (int)row["rate"];

			drop.prefabPath = (string)row["prefab_name"];
			// The name is everything after the last slash or backslash. Example: "Items/Drop/Coin"
			// gives "Coin"; a value with no separator is used whole.
			int index = drop.prefabPath.LastIndexOfAny(FOLDER_DELIMITER);
			if (index >= 0)
			{
				drop.prefabName = drop.prefabPath.Substring(index + 1);
			}
			else
			{
				drop.prefabName = drop.prefabPath;
			}

			retList.Add(drop);
		}

		return retList;
	}

	/// <summary>
	/// Returns every prefab_name value of the drop detail table as stored, folders kept, one entry
	/// per row including repeats.
	/// </summary>
	public static List<string> GetDropItemPrefabName()
	{
		string sql = "select prefab_name from {0}";
		object[] args = new object[]
		{
			TB_RANDOM_ITEM_DETAIL
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		List<string> retList = new List<string>();
		for (int i = 0; i < rows.Count; ++i)
		{
			DataRow row = rows[i];

			string prefabName = (string)row["prefab_name"];
			retList.Add(prefabName);
		}

		return retList;
	}

	#endregion

	#region OTHERS
	/// <summary>
	/// Fills localized text and values for a booster, or returns null without a desc row in the
	/// current language. The booster type is the item id cast directly to LRBoosterType, so item
	/// ids and enum values must line up. The price is the GAME_MONEY product price at level 0.
	/// </summary>
	public static LRBoostItem GetBoostItem(LRBoostItem item)
	{
		string language = GetLanguageStr();

		// The language condition names the desc table literally rather than through {1}. It stays
		// consistent only while TB_INSTANT_ITEM_DESC keeps this value.
		string sql = "select * from {0}, {1} where {0}.item_id = {1}.item_id and {0}.item_id = {2} and instant_item_desc.language = '{3}'";

		object[] args = new object[]
		{
			TB_INSTANT_ITEM_INFO,
			TB_INSTANT_ITEM_DESC,
			item.itemId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		item.name = (string)row["name"];
		item.desc = ((string)row["description"]).Replace("\\n", "\n");
		item.shortDesc = ((string)row["short_desc"]).Replace("\\n", "\n");
		item.skillValue1 = (float)row["skill_value01"];
		item.skillValue2 = (float)row["skill_value02"];

		item.boosterType = (LRBoosterType)item.itemId;
		item.payType = PayType.GAME_MONEY;
		item.price = GetProductPrice(item.itemId, 0, PayType.GAME_MONEY);

		return item;
	}

	/// <summary>
	/// Always queries the English desc row, whatever the player's language, and returns an empty
	/// string when none exists.
	/// </summary>
	public static string GetBoostItemEnglishName(int itemId)
	{
		string language = LRLanguageCode.EN.ToString();

		string sql = "select * from {0} where {0}.item_id = {1} and {0}.language = '{2}'";

		object[] args = new object[]
		{
			TB_INSTANT_ITEM_DESC,
			itemId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return string.Empty;

		DataRow row = rows[0];

		return (string)row["name"];
	}

	/// <summary>
	/// The desc table is joined on quest_category, not quest id, so quests of one category read the
	/// same description template. maxPoint comes from the point column. method, type and shortcut
	/// are parsed by name and throw on unknown names.
	/// </summary>
	public static LRQuest GetQuestInfo(LRQuest quest)
	{
		string language = GetLanguageStr();

		string sql = "select * from {0}, {1} where {0}.quest_category = {1}.quest_category and {0}.quest_id = {2} and {1}.language = '{3}'";

		object[] args = new object[]
		{
			TB_QUEST_INFO,
			TB_QUEST_DESC,
			quest.questId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			return null;
		}

		DataRow row = rows[0];

		quest.maxPoint = (int)row["point"];

		quest.description = ((string)row["description"]).Replace("\\n", "\n");


		quest.method = (LRQuestMethod)System.Enum.Parse(typeof(LRQuestMethod), (string)row["quest_method"]);
		quest.type = (LRQuestType)System.Enum.Parse(typeof(LRQuestType), (string)row["quest_type"]);
		quest.shortcut = (LRShortCutType)System.Enum.Parse(typeof(LRShortCutType), (string)row["shortcut"]);

		return quest;
	}

	/// <summary>
	/// Uses the English description as a format template with the quest point as {0}. Example:
	/// template "Run {0} m" with point 500 gives "Run 500 m". string.Format throws if the template
	/// holds an index beyond {0}. Returns the fixed text "UNDEFINDED" when nothing matches.
	/// </summary>
	public static string GetQuestEnglishName(int questId)
	{
		string language = LRLanguageCode.EN.ToString();

		string sql = "select * from {0}, {1} where {0}.quest_category = {1}.quest_category and {0}.quest_id = {2} and {1}.language = '{3}'";

		object[] args = new object[]
		{
			TB_QUEST_INFO,
			TB_QUEST_DESC,
			questId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			return "UNDEFINDED";
		}

		DataRow row = rows[0];

		string descTemplate = (string)row["description"];
		int point = (int)row["point"];

		return string.Format(descTemplate, point);
	}

	/// <summary>
	/// The info row is chosen by item id and level, but desc rows are matched only on item id and
	/// language, with no level condition. updatePrice is the GAME_MONEY product price at the same
	/// level. The text columns are copied without newline conversion.
	/// </summary>
	public static LRUserEffect GetUserEffectInfo(LRUserEffect userEffect)
	{
		string language = GetLanguageStr();

		string sql = "select * from {0}, {1} where {0}.item_id = {1}.item_id and {0}.item_id = {2} and {0}.level = {3} and {1}.language = '{4}'";

		object[] args = new object[]
		{
			TB_USEREFFECT_INFO,
			TB_USEREFFECT_DESC,
			userEffect.itemId,
			userEffect.level,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			return null;
		}

		DataRow row = rows[0];

		userEffect.name = (string)row["name"];
		userEffect.desc = (string)row["description"];
		userEffect.valueDesc = (string)row["value_desc"];
		userEffect.descValue = (float)row["param"];

		userEffect.updatePrice = GetProductPrice(userEffect.itemId, userEffect.level, PayType.GAME_MONEY);

		return userEffect;
	}

	/// <summary>
	/// Fills a material in place, or returns null without a desc row in the current language.
	/// Acquisition routes follow the same rule as characters: a negative type skips the slot. price
	/// comes from the sell column, and the text is copied without newline conversion.
	/// </summary>
	public static LRMaterial GetMaterialInfo(LRMaterial material)
	{
		string language = GetLanguageStr();

		string sql = "select * from {0}, {1} where {0}.item_id = {1}.item_id and {0}.item_id = {2} and {1}.language = '{3}'";

		object[] args = new object[]
		{
			TB_MATERIAL_INFO,
			TB_MATERIAL_DESC,
			material.itemId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			return null;
		}

		DataRow row = rows[0];

		material.characterType = (LRCharacterType)System.Enum.Parse(typeof(LRCharacterType), (string)row["char_type"]);
		material.grade = (int)row["grade"];
		material.name = (string)row["name"];
		material.desc = (string)row["description"];
		material.shortDesc = (string)row["short_desc"];
		material.price = (int)row["sell"];

		int get01Type = (int)row["get01_type"];
		int get02Type = (int)row["get02_type"];
		int get03Type = (int)row["get03_type"];

		material.getInfos = new List<LRGetInfo>();
		if (get01Type >= 0)
		{
			LRGetInfo getInfo = new LRGetInfo((LRGetType)get01Type, (int)row["get01"]);
			material.getInfos.Add(getInfo);
		}
		if (get02Type >= 0)
		{
			LRGetInfo getInfo = new LRGetInfo((LRGetType)get02Type, (int)row["get02"]);
			material.getInfos.Add(getInfo);
		}
		if (get03Type >= 0)
		{
			LRGetInfo getInfo = new LRGetInfo((LRGetType)get03Type, (int)row["get03"]);
			material.getInfos.Add(getInfo);
		}

		return material;
	}

	/// <summary>
	/// Returns null when no English row exists, unlike GetBoostItemEnglishName, which returns an
	/// empty string.
	/// </summary>
	public static string GetMaterialEnglishName(int itemId)
	{
		string language = LRLanguageCode.EN.ToString();

		string sql = "select * from {0} where {0}.item_id = {1} and {0}.language = '{2}'";

		object[] args = new object[]
		{
			TB_MATERIAL_DESC,
			itemId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			return null;
		}

		DataRow row = rows[0];

		return (string)row["name"];
	}

	/// <summary>
	/// Creates a new character holding only grade and localized text. No stats, levels or skills
	/// are loaded. Returns null without a desc row in the current language.
	/// </summary>
	private static LRCharacter GetSimpleCharacter(int id)
	{
		string language = GetLanguageStr();

		string sql = "select * from {0}, {1} where {0}.item_id = {1}.item_id and {0}.item_id = {2} and {1}.language = '{3}'";

		object[] args = new object[]
		{
			TB_CHARACTER_INFO,
			TB_CHARACTER_DESC,
			id,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		LRCharacter cha = new LRCharacter(id);

		DataRow row = rows[0];

		cha.grade = (int)row["grade"];
		cha.name = (string)row["name"];
		cha.desc = (string)row["description"];
		cha.shortDesc = (string)row["short_desc"];

		return cha;
	}

	/// <summary>
	/// Returns null for a null mission or when no row matches, and GetThemeInfo stores that null
	/// back into its list. The desc table is joined on episode_category, not mission id.
	/// episode_category is then parsed by name into LREpisodeMissionCategory.
	/// </summary>
	public static LREpisodeMission GetEpisodeMissionInfo(LREpisodeMission mission)
	{
		if (mission == null) return null;

		string language = GetLanguageStr();

		string sql = "select * from {0}, {1} where {0}.mission_id = {2} and {0}.episode_category == {1}.episode_category and {1}.language = '{3}'";

		object[] args = new object[]
		{
			TB_EPISODE_MISSION_INFO,
			TB_EPISODE_MISSION_DESC,
			mission.missionId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			return null;
		}

		DataRow row = rows[0];

		mission.themeId = (int)row["theme_id"];
		mission.seq = (int)row["seq"];
		mission.level = (int)row["lv"];
		mission.category = (LREpisodeMissionCategory)System.Enum.Parse(typeof(LREpisodeMissionCategory), (string)row["episode_category"]);
		mission.nextMissionId = (int)row["next_mission"];
		mission.name = (string)row["name"];
		mission.desc = ((string)row["description"]).Replace("\\n", "\n");
		mission.completeDesc = ((string)row["complete"]).Replace("\\n", "\n");
		mission.reviveDesc = ((string)row["revive"]).Replace("\\n", "\n");

		return mission;
	}

	/// <summary>
	/// Formats the English description template with the point column, as GetQuestEnglishName does,
	/// and returns "UNDEFINDED" when nothing matches.
	/// </summary>
	public static string GetMissionEnglishName(int missionId)
	{
		string language = LRLanguageCode.EN.ToString();

		string sql = "select * from {0}, {1} where {0}.mission_id = {2} and {0}.episode_category == {1}.episode_category and {1}.language = '{3}'";

		object[] args = new object[]
		{
			TB_EPISODE_MISSION_INFO,
			TB_EPISODE_MISSION_DESC,
			missionId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0)
		{
			return "UNDEFINDED";
		}

		DataRow row = rows[0];

		string descTemplate = (string)row["description"];
		int point = (int)row["point"];

		return string.Format(descTemplate, point);
	}

	/// <summary>
	/// Looks up the description by the category's enum name and the current language. Returns null
	/// when no row exists.
	/// </summary>
	public static string GetPartyTimeInfoDesc(PartyCategory category)
	{
		string language = GetLanguageStr();

		string sql = "select * from {0} where {0}.party_category = '{1}' and {0}.language = '{2}'";

		object[] args = new object[]
		{
			TB_PARTY_DESC,
			category.ToString(),
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		return ((string)row["description"]).Replace("\\n", "\n");
	}

	/// <summary>
	/// Loads the effect description list first, then builds one badge per row in seq order.
	/// </summary>
	public static List<LRBadgeInfo> GetBadgeInfoList()
	{
		List<string> descList = GetBadgeEffectDescList();
		string language = GetLanguageStr();

		String sql = "select * from {0},{1} where {0}.badge_id = {1}.badge_id and {1}.language = '{2}' order by seq asc";
		object[] args = new object[] { TB_BADGE_INFO, TB_BADGE_DESC, language };

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		List<LRBadgeInfo> retList = new List<LRBadgeInfo>();

		foreach (DataRow row in rows)
		{
			LRBadgeInfo info = new LRBadgeInfo();

			info.id = (int)row["badge_id"];
			info.seq = (int)row["seq"];
			info.name = (string)row["name"];
			info.trophyAmount = (int)row["trophy_amount"];
			info.nextAmount = (int)row["next_amount"];

			int totalHeart = (int)row["effect01_value"];
			int totalCoinPlus = (int)row["effect02_value"];
			int totalTicket = (int)row["effect03_value"];
			int totalTime = (int)row["effect04_value"];
			int totalDash = (int)row["effect05_value"];

			// 최대치이기 때문에 0일경우 skip한다.
			info.effects = new List<LRBadgeEffect>();
			// Each effect takes its description by position in descList: 0 heart, 1 coin plus, 2
			// support ticket, 3 party time ticket, 4 start dash. If fewer than five rows exist for
			// the language, indexing throws whenever a badge has that effect. Example:
			// effect02_value 10 with the other values 0 gives one BADGE_COIN_PLUS effect with
			// value 10 and descList[1].
			if (totalHeart > 0)
			{
				LRBadgeEffect effect = new LRBadgeEffect();
				effect.effectType = LRBadgeEffectType.BADGE_HEART;
				effect.value = totalHeart;
				effect.desc = descList[0];
				info.effects.Add(effect);
			}
			if (totalCoinPlus > 0)
			{
				LRBadgeEffect effect = new LRBadgeEffect();
				effect.effectType = LRBadgeEffectType.BADGE_COIN_PLUS;
				effect.value = totalCoinPlus;
				effect.desc = descList[1];
				info.effects.Add(effect);
			}
			if (totalTicket > 0)
			{
				LRBadgeEffect effect = new LRBadgeEffect();
				effect.effectType = LRBadgeEffectType.BADGE_SUPPORT_TICKET;
				effect.value = totalTicket;
				effect.desc = descList[2];
				info.effects.Add(effect);
			}
			if (totalTime > 0)
			{
				LRBadgeEffect effect = new LRBadgeEffect();
				effect.effectType = LRBadgeEffectType.BADGE_PARTYTIME_TICKET;
				effect.value = totalTime;
				effect.desc = descList[3];
				info.effects.Add(effect);
			}
			if (totalDash > 0)
			{
				LRBadgeEffect effect = new LRBadgeEffect();
				effect.effectType = LRBadgeEffectType.BADGE_START_DASH;
				effect.value = totalDash;
				effect.desc = descList[4];
				info.effects.Add(effect);
			}

			retList.Add(info);
		}

		return retList;
	}

	/// <summary>
	/// Returns descriptions in the order GetData returns them, with no order by clause. The
	/// position mapping in GetBadgeInfoList depends on that order.
	/// </summary>
	private static List<string> GetBadgeEffectDescList()
	{
		string language = GetLanguageStr();

		string sql = "select * from {0} where {0}.language = '{1}'";
		object[] args = new object[] { TB_BADGE_EFFECT_DESC, language };

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		List<string> retList = new List<string>();

		foreach (DataRow row in rows)
		{
			retList.Add((string)row["description"]);
		}

		return retList;
	}

	/// <summary>
	/// Joins info, desc and reward rows by chapterId, with only the desc table filtered by
	/// language. Returns null when any of them is missing. chapter.chapterId, chapter.done and
	/// chapter.seq must be set before the call, because the stage list built at the end reads them.
	/// </summary>
	public static LRChapter GetChapterInfo(LRChapter chapter)
	{
		string language = GetLanguageStr();
		string sql = "select * from {0}, {1}, {2} where {0}.chapterId = {3} and {1}.chapterId = {3} and {2}.chapterId = {3} and {1}.language = '{4}'";

		object[] args = new object[]
		{
			TB_CHAPTER_INFO,
			TB_CHAPTER_DESC,
			TB_CHAPTER_REWARD,
			chapter.chapterId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		chapter.chapterType = (LRChapterType)System.Enum.Parse(typeof(LRChapterType), (string)row["chapterType"]);
		// theme is stored as an integer and cast to LRThemeNo, while the other enum columns here
		// are parsed by name.
		chapter.themeNo = (LRThemeNo)(int)row["theme"];
		chapter.characterType = (LRCharacterType)System.Enum.Parse(typeof(LRCharacterType), (string)row["character"]);
		chapter.stageNum = (int)row["stageNum"];
		chapter.unlockCategory = (LRChapterUnlockCategory)System.Enum.Parse(typeof(LRChapterUnlockCategory), (string)row["unlockCategory"]);
		chapter.unlockPoint = (int)row["point"];
		chapter.chapterName = (string)row["name"];

		chapter.reward = new LRReward();
		chapter.reward.category = (ItemCategory)System.Enum.Parse(typeof(ItemCategory), (string)row["rewardCategory"]);
		chapter.reward.itemId = (int)row["reward"];
		chapter.reward.amount = (int)row["rewardAmount"];

		// This runs last, after the fields above are set, because each LRStageInfo is created with
		// this chapter.
		chapter.stageInfos = GetStageInfoList(chapter);

		return chapter;
	}

	/// <summary>
	/// Returns the name in English regardless of the player's language, or a fixed fallback text
	/// when no row exists.
	/// </summary>
	public static string GetChapterEnglishName(int chapterId)
	{
		string language = LRLanguageCode.EN.ToString();
		string sql = "select name from {0} where {0}.chapterId = {1} and {0}.language = '{2}'";

		object[] args = new object[]
		{
			TB_CHAPTER_DESC,
			chapterId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return "Chapter EN Name is NULL";

		DataRow row = rows[0];

		return (string)row["name"];
	}

	/// <summary>
	/// Returns stages in seq order, or an empty list when none match. Stage rows are joined with
	/// mission desc rows by mission category, so stages sharing a category share their description
	/// and fail text. Each stage then runs two more queries for its rewards.
	/// </summary>
	private static List<LRStageInfo> GetStageInfoList(LRChapter chapter)
	{
		string language = GetLanguageStr();
		string sql = "select * from {0}, {1} where {0}.chapter = {2} and {0}.missionCategory = {1}.mission_category and {1}.language = '{3}' order by {0}.seq asc";

		object[] args = new object[]
		{
			TB_STAGE_INFO,
			TB_STAGE_MISSION_DESC,
			chapter.chapterId,
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		List<LRStageInfo> retList = new List<LRStageInfo>();
		
		if(rows.Count == 0) return retList; 

		foreach (DataRow row in rows)
		{
			LRStageInfo stage = new LRStageInfo(chapter);

			stage.themeId = (int)row["theme"];
			stage.stageId = (int)row["stageId"];
			stage.stageSeq = (int)row["seq"];
			stage.missionType =	(LRStageMissionType)System.Enum.Parse(typeof(LRStageMissionType), (string)row["stageType"]);
			stage.missionCategory = (LRStageMissionCategory)System.Enum.Parse(typeof(LRStageMissionCategory), (string)row["missionCategory"]);
			stage.missionDesc = ((string)row["description"]).Replace("\\n", "\n");
			stage.failDesc = ((string)row["fail"]).Replace("\\n", "\n");
			stage.maxPoint = (int)row["missionPoint"];

			stage.enableItem1 = ((int)row["enableItem00"] > 0);
			stage.enableItem2 = ((int)row["enableItem01"] > 0);
			stage.enableItem3 = ((int)row["enableItem02"] > 0);
			stage.enableItem4 = ((int)row["enableItem03"] > 0);
			stage.enableItem5 = ((int)row["enableItem04"] > 0);
			stage.enableItem6 = ((int)row["enableItem05"] > 0);
			stage.enableItem7 = ((int)row["enableItem06"] > 0);
			stage.enableItem8 = ((int)row["enableItem07"] > 0);

			stage.distance = (int)row["distance"];

			// The recommended characters are comma-separated integers. Example: "101,205" gives
			// [101, 205]. An empty value or a trailing comma produces an empty piece, and
			// int.Parse throws on it.
			string recommand = (string)row["character"];
			string[] recommandArr = recommand.Split(',');
			stage.recommandList = new List<int>();
			foreach (string r in recommandArr)
			{
				stage.recommandList.Add(int.Parse(r));
			}

			stage.fristRewards = GetStageFirstClearRewards(stage.stageId);
			stage.retryReward = GetStageRetryReward(stage.stageId);

			// A finished chapter marks every stage cleared. Otherwise chapter.seq is the current
			// stage: lower seq is CLEARED, equal is IDLE and higher is LOCKED. Example:
			// chapter.seq 3 gives stages 1 and 2 cleared, 3 idle and 4 onward locked.
			if (chapter.done)
			{
				stage.state = LRStageState.CLEARED;
			}
			else
			{
				stage.state = (chapter.seq > stage.stageSeq) ? LRStageState.CLEARED : (chapter.seq == stage.stageSeq) ? LRStageState.IDLE : LRStageState.LOCKED;
			}

			retList.Add(stage);
		}
		return retList;
	}

	/// <summary>
	/// Reads up to three rewards from slots reward00..reward02 of the first row, skipping a slot
	/// whose id is 0 or negative. Returns an empty list when the stage has no reward row.
	/// </summary>
	private static List<LRReward> GetStageFirstClearRewards(int stageId)
	{
		string sql = "select * from {0} where {0}.stageId = {1}";
		object[] args = new object[]
		{
			TB_STAGE_REWARD,
			stageId
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		List<LRReward> retList = new List<LRReward>();

		if (rows.Count == 0)
		{
			return retList;
		}

		DataRow row = rows[0];

		int id = (int)row["reward00"];
		if (id > 0)
		{
			LRReward reward = new LRReward();
			reward.itemId = id;
			reward.amount = (int)row["reward00Amount"];
			reward.category = (ItemCategory)System.Enum.Parse(typeof(ItemCategory), (string)row["reward00Category"]);
			retList.Add(reward);
		}

		id = (int)row["reward01"];
		if (id > 0)
		{
			LRReward reward = new LRReward();
			reward.itemId = id;
			reward.amount = (int)row["reward01Amount"];
			reward.category = (ItemCategory)System.Enum.Parse(typeof(ItemCategory), (string)row["reward01Category"]);
			retList.Add(reward);
		}

		id = (int)row["reward02"];
		if (id > 0)
		{
			LRReward reward = new LRReward();
			reward.itemId = id;
			reward.amount = (int)row["reward02Amount"];
			reward.category = (ItemCategory)System.Enum.Parse(typeof(ItemCategory), (string)row["reward02Category"]);
			retList.Add(reward);
		}
		return retList;
	}

	/// <summary>
	/// Builds a single reward from slot 00 with no id check, so a row with id 0 still yields a
	/// reward object. Returns null when the stage has no retry reward row.
	/// </summary>
	private static LRReward GetStageRetryReward(int stageId)
	{
		string sql = "select * from {0} where {0}.stageId = {1}";
		object[] args = new object[]
		{
			TB_STAGE_REPLAY_REWARD,
			stageId
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		LRReward reward = new LRReward();
		reward.itemId = (int)row["reward00"];
		reward.amount = (int)row["reward00Amount"];
		reward.category = (ItemCategory)System.Enum.Parse(typeof(ItemCategory), (string)row["reward00Category"]);

		return reward;
	}

	/// <summary>
	/// Returns every trophy unlock row in the order GetData returns them, or an empty list for an
	/// empty table. unlockCategory must name an LRTrophyUnlockCategory member.
	/// </summary>
	public static List<LRTrophyUnlockInfo> GetTrophyUnlockInfos()
	{
		string sql = "select * from {0}";

		object[] args = new object[]
		{
			TB_TROPHY_UNLOCK
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		List<LRTrophyUnlockInfo> retList = new List<LRTrophyUnlockInfo>();

		foreach (DataRow row in rows)
		{
			LRTrophyUnlockInfo info = new LRTrophyUnlockInfo();
			info.seq = (int)row["seq"];
			info.category = (LRTrophyUnlockCategory)System.Enum.Parse(typeof(LRTrophyUnlockCategory), (string)row["unlockCategory"]);
			info.contentId = (int)row["contentId"];
			info.min = (int)row["trophyMin"];
			info.max = (int)row["trophyMax"];
			info.nextSeq = (int)row["nextUnlock"];

			retList.Add(info);
		}
		return retList;
	}

	/// <summary>
	/// The message type's enum name is matched against messageId as quoted text. The description is
	/// returned without newline conversion, or null when no row exists.
	/// </summary>
	public static string GetMessageContentByType(ReceiveMessageType type)
	{
		string language = GetLanguageStr();
		string sql = "select description from {0} where messageId = '{1}' and language = '{2}'";

		object[] args = new object[]
		{
			TB_MESSAGE_DESC,
			type.ToString(),
			language
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		return (string)row["description"];
	}
	#endregion

	#region MAX COMBO
	/// <summary>
	/// Only the first row of the combo table is read, and it holds all five sections.
	/// </summary>
	public static LRCombo GetComboInfo(LRCombo combo)
	{
		string sql = "select * from {0}";

		object[] args = new object[]
		{
			TB_COMBO_INFO
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		// Convert.ToSingle accepts the column whether it comes back as an integer or a floating
		// value. The scores below go through Convert.ToUInt16, which throws OverflowException for
		// values under 0 or over 65535.
		combo.MaintainTime = System.Convert.ToSingle(row["maintaintime"]);
		combo.Section0_maxcount = (int)row["section0_maxcount"];
		combo.Section1_maxcount = (int)row["section1_maxcount"];
		combo.Section2_maxcount = (int)row["section2_maxcount"];
		combo.Section3_maxcount = (int)row["section3_maxcount"];
		combo.Section4_maxcount = (int)row["section4_maxcount"];

		combo.Section0_score = System.Convert.ToUInt16(row["section0_score"]);
		combo.Section1_score = System.Convert.ToUInt16(row["section1_score"]);
		combo.Section2_score = System.Convert.ToUInt16(row["section2_score"]);
		combo.Section3_score = System.Convert.ToUInt16(row["section3_score"]);
		combo.Section4_score = System.Convert.ToUInt16(row["section4_score"]);

		return combo;
	}
	#endregion

	#region BOSS
	/// <summary>
	/// Looks up the boss by theme id and overwrites the passed object's fields from the first row.
	/// Returns null when the theme has no boss row.
	/// </summary>
	public static LRBoss GetBossInfo(LRBoss boss)
	{
		string sql = "select * from {0} where theme_id = {1}";

		object[] args = new object[]
		{
			TB_BOSS_INFO,
			boss.theme_id
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		boss.theme_id = (int)row["theme_id"];
		boss.boss_id = (int)row["boss_id"];

		boss.boss_hp = (int)row["boss_hp"];
		boss.time_limit = (int)row["time_limit"];
		boss.max_damage = (int)row["max_damage"];

		boss.reward_coin = (int)row["reward_coin"];
		boss.reward_point = (int)row["reward_point"];
		boss.reward_exp = (int)row["reward_exp"];

		// This warning is logged on every call, before the capsule rates are copied.
		CommonDebugLog.LogWarning("BOSS CAPSULE RATE : TEMPORARY LOCAL");
		boss.capsule_01_rate = (int)row["capsule_01_rate"];
		boss.capsule_02_rate = (int)row["capsule_02_rate"];
		boss.capsule_03_rate = (int)row["capsule_03_rate"];

		boss.damage_point = (int)row["damage_point"];

		return boss;
	}
	#endregion

	#region GAMEPOINT
	/// <summary>
	/// Fills the passed object from the first row of the gamepoint table, or returns null when it
	/// is empty. Several fields take columns with different names, so renaming either side must
	/// keep the pairings.
	/// </summary>
	public static LBGAMEPOINT GetGamepointInfo(LBGAMEPOINT gamepoint)
	{
		string sql = "select * from {0}";

		object[] args = new object[]
		{
			TB_GAMEPOINT_INFO
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return null;

		DataRow row = rows[0];

		gamepoint.normalcherry_point    = (int)row["normalcherry_point"];
		gamepoint.bluecherry_point      = (int)row["bluecherry_point"];
		gamepoint.cakecherry_point      = (int)row["cakecherry_point"];

		// coin01, coin02 and coin03 map in order to the gold coin, gold rainbow and gold bullion
		// values.
		gamepoint.goldcoin_gold         = (int)row["coin01"];
		gamepoint.goldrainbow_gold      = (int)row["coin02"];
		gamepoint.goldbullion_gold      = (int)row["coin03"];

		gamepoint.goldcoin_point        = (int)row["coin01_point"];		//게임점수
		gamepoint.goldrainbow_point     = (int)row["coin02_point"];
		gamepoint.goldbullion_point     = (int)row["coin03_point"];

		gamepoint.npc_point          	= (int)row["npc_point"];
		gamepoint.obstacle_point        = (int)row["obstacle_point"];
		gamepoint.item_point            = (int)row["item_point"];
		gamepoint.npc_exp				= (int)row["npc_exp"];

		// The column numbers are one higher than the field numbers: potion01 goes to
		// potion00_point and potion02 to potion01_point.
		gamepoint.potion00_point		= (int)row["potion01"];
		gamepoint.potion01_point		= (int)row["potion02"];

		gamepoint.damage_group01        = (int)row["damage_group01"];
		gamepoint.damage_group02        = (int)row["damage_group02"];
		gamepoint.damage_group11        = (int)row["damage_group11"];
		gamepoint.damage_group12        = (int)row["damage_group12"];

		gamepoint.damage_group01_down   = (int)row["damage_group01_down"];
		gamepoint.damage_group02_down   = (int)row["damage_group02_down"];
		gamepoint.damage_group11_down   = (int)row["damage_group11_down"];
		gamepoint.damage_group12_down   = (int)row["damage_group12_down"];

		gamepoint.hpwarning				= (int)row["hpwarning"];
		gamepoint.npcRecovery           = (int)row["npcrecovery"];		//npc회복량

		gamepoint.hpplus                = (int)row["hpplus"];			//Player물약회복량. hp만큼
		gamepoint.goldpermeter			= (float)row["goldpermeter"];

		gamepoint.sallyReduceTime		= (int)row["sally_reduce_time"];

		return gamepoint;
	}
	#endregion

	#region BONUS SALLY ITEM
	/// <summary>
	/// The enum name is matched against item_id as quoted text. The result is the part after the
	/// last separator, or an empty string when no row exists.
	/// </summary>
	public static string GetSallyItemPrefabName(SallyItemType sallyType)
	{
		string sql = "select * from {0} where item_id = '{1}'";
		object[] args = new object[]
		{
			TB_BONUS_INFO,
			sallyType.ToString()
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);
		if (rows.Count == 0) return string.Empty;

		DataRow row = rows[0];
		string prefabName = (string)row["prefab_name"];
		int index = prefabName.LastIndexOfAny(FOLDER_DELIMITER);
		if (index >= 0)
		{
			prefabName = prefabName.Substring(index + 1);
		}

		return prefabName;
	}
	#endregion

	#region EVENT POS 
	/// <summary>
	/// The id is sent as quoted text. The prefab name is trimmed to the part after the last
	/// separator, or an empty string is returned when no row matches.
	/// </summary>
	public static string GetEventPosPrefabName(int itemId)
	{
		string sql = "select * from {0} where item_id = '{1}'";

		object[] args = new object[]
		{
			TB_EVENTPOS_INFO,
			itemId.ToString()
		};

		List<DataRow> rows = DBConnection.Instance.GetData(sql, args);

		if (rows.Count == 0) return string.Empty;

		DataRow row = rows[0];

		string prefabName = (string)row["prefab_name"];

		int index = prefabName.LastIndexOfAny(FOLDER_DELIMITER);

		if (index >= 0)
		{
			prefabName = prefabName.Substring(index + 1);
		}

		return prefabName;
	}
	#endregion
}
