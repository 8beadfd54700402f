using System.Collections.Generic;

// A runner: the server sends its state, GameInfoDB.GetCharacter fills the rest from the master data.
public class LRCharacter
{
	public const int MAX_STAR_COUNT = 5;
	public const float SKILL_STATE_WEIGHT = 0.05f;	// stat bonus per skill level above 1
	public const int ADD_SKILL_1_OPEN_LEVEL = 10;
	public const int ADD_SKILL_2_OPEN_LEVEL = 20;
	public const int FREE_CHANCE_LEVEL = 10;
	public const int FREE_CHANCE_SKILL_LEVEL = 1;

	// server
	public int itemId;
	public int level = 1;
	public int skillLevel = 1;
	public int skillExp;
	public bool having;

	// master data
	public LRCharacterType characterType;
	public int maxLevel;
	public int maxSkillLevel;
	public int maxTierLevel;
	public int sort;
	public int grade;
	public int gacha;
	public bool isNew;
	public string controller;
	public string lobbyController;
	public List<LRGetInfo> getInfos;
	public string name;
	public string desc;
	public string shortDesc;
	public float hp;
	public float power;
	public float score;
	public float hpMax;
	public float powerMax;
	public float scoreMax;
	public int curSkillExp;
	public int nextSkillExp;
	public LRSkill skill;
	public int levelUpPrice;
	public List<LRCharacterLevelUpMaterialInfo> lvUpMatList;
	public List<AddSKill> addSkills;

	// client
	public LRFreeExperienceEvent freeEvent;
	public bool recommanded;

	public LRCharacter()
	{
	}

	public LRCharacter(int itemId)
	{
		this.itemId = itemId;
	}

	public LRCharacter(LRCharacter other)
	{
		itemId = other.itemId;
		level = other.level;
		skillLevel = other.skillLevel;
		skillExp = other.skillExp;
		having = other.having;
		characterType = other.characterType;
		maxLevel = other.maxLevel;
		maxSkillLevel = other.maxSkillLevel;
		maxTierLevel = other.maxTierLevel;
		sort = other.sort;
		grade = other.grade;
		gacha = other.gacha;
		isNew = other.isNew;
		controller = other.controller;
		lobbyController = other.lobbyController;
		getInfos = other.getInfos;
		name = other.name;
		desc = other.desc;
		shortDesc = other.shortDesc;
		hp = other.hp;
		power = other.power;
		score = other.score;
		hpMax = other.hpMax;
		powerMax = other.powerMax;
		scoreMax = other.scoreMax;
		curSkillExp = other.curSkillExp;
		nextSkillExp = other.nextSkillExp;
		skill = other.skill;
		levelUpPrice = other.levelUpPrice;
		lvUpMatList = other.lvUpMatList;
		addSkills = other.addSkills;
		freeEvent = other.freeEvent;
		recommanded = other.recommanded;
	}

	public bool freeChance
	{
		get { return freeEvent != null; }
	}

	private float SkillRate
	{
		get { return 1f + (skillLevel - 1) * SKILL_STATE_WEIGHT; }
	}

	public float TotalHP
	{
		get { return hp * SkillRate; }
	}

	public float TotalPower
	{
		get { return power * SkillRate; }
	}

	public float TotalScore
	{
		get { return score * SkillRate; }
	}

	public bool IsMaxLevel()
	{
		return level >= maxLevel;
	}

	public bool IsMaxSkillLevel()
	{
		return skillLevel >= maxSkillLevel;
	}

	public override string ToString()
	{
		return string.Format("{0} {1} lv {2} skill {3} ({4})", itemId, name, level, skillLevel, skillExp);
	}
}
