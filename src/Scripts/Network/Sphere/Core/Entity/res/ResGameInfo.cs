/*
 * Game info response bundling the runner, second, third and theme selections, gacha and slot
 * integers, the heart, key and pt cooldown items, lists for cooldowns, items, levels, shop,
 * tutorials, events, notices and weekly rewards, and long weeklyRanking and partyClose values.
 */
using System.Collections.Generic;

public class ResGameInfo : ResBase
{
    public int runner;

    public int second;

    public int third;

    public int theme;

    public int premiumCharacterGacha;

    public int normalCharacterGacha;

    public int materialGacha;

    public int secondSlot;

    public int thirdSlot;

    public LRCooltimeItem heartCoolTime;

    public LRCooltimeItem keyCoolTime;

    public LRCooltimeItem ptCoolTime;

    public List<LRCooltime> cools;

    public List<LRItemInfo> everyCharacterItems;

    public List<LRUserLevel> userLevelList;

    public List<LRShopInfo> shopInfoList;

    public List<int> tutorials;
    public List<LRGameEvent> events;

    public List<LRFreeExperienceEvent> free;

    public LRCompetitionEvent cpEvent;

    public List<LRGachaEvent> gEvent;

    public List<LRTextNotice> tNoti;

    public List<LRImageNotice> iNoti;

    public List<LRPreWeekRankingReward> wRewards;

    public long weeklyRanking;

    public long partyClose;
}
