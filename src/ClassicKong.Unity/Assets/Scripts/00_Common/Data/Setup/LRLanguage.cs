/*
 * Holds one language's display strings in an integer-keyed table and defines the enums whose
 * numeric values serve as the keys. A derived class fills the table through the protected AddText,
 * passing an enum member and its text. The member is turned into its int value, so the enum type
 * itself is not kept. Readers then call ContainsText or GetText with that same int, usually by
 * casting a member of TextType, IUTutorialTextType or MUTutorialTextType. Because the three enums
 * share one key space, their numeric values, not their names, decide which entry a lookup hits.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// LRLanguage.
/// </summary>
public abstract class LRLanguage
{
    /// <summary> テキスト </summary>
    private Dictionary<int, string> _texts = new Dictionary<int, string>();

    /// <summary>
    /// Check the string is exists or not
    /// </summary>
    /// <param name="type">Language table id</param>
    public bool ContainsText(int type)
    {
        // Uses only ContainsKey, so it never throws for an absent id. It is the way to test an id
        // before GetText, which throws for an absent non-negative id. Example: if a subclass
        // registered only TextType.ITEM_TYPE_COIN, ContainsText(1002) is true and
        // ContainsText(1001) is false. A negative id gives true only if something was stored under
        // it through AddText, even though GetText returns null for every negative id.
        return _texts.ContainsKey(type);
    }

    /// <summary>
    /// Gets the text.
    /// </summary>
    /// <returns>The text.</returns>
    /// <param name="type">Type.</param>
    public string GetText(int type)
    {
        // Negative ids are answered before the dictionary is touched. This lets the tutorial
        // enums' NONE member, valued -1, stand for no text:
        // GetText((int)LRLanguage.IUTutorialTextType.TUTORIAL_IU_TEXT_NONE) takes this branch and
        // returns null instead of throwing. The check is on the int only, so any negative number,
        // from any enum or none, is treated the same way.
        if(type < 0)
        {
            // Callers that pass a negative id receive null rather than a string, so code that
            // displays the result must handle null; no lookup and no exception happen on this
            // path.
            return null;
        }
        else
        {
            // The indexer throws KeyNotFoundException when the id was never added, so zero and
            // positive ids must have been registered by the derived class first, or be checked
            // with ContainsText. Zero lands here too: TextType.NONE is 0, not negative, so
            // GetText(0) throws unless an entry was stored under 0. The string comes back exactly
            // as stored, with none of the % or # markers seen in the enum comments filled in.
            return _texts[type];
        }
    }

    /// <summary>
    /// Add language string.
    /// </summary>
    /// <param name="type">Language table id</param>
    /// <param name="text">String</param>
    protected void AddText<T>(T type, string text) where T : struct
    {
        // Convert.ToInt32 receives the value boxed as object and, for an enum, converts its
        // underlying number through IConvertible, so TextType.ITEM_TYPE_COIN becomes 1002 and
        // MUTutorialTextType.TUTORIAL_MU_TEXT_0001 becomes 200001. The struct constraint admits
        // plain numeric types as well, so AddText(1002, text) stores under the same key. A struct
        // without IConvertible fails with InvalidCastException, and a number outside int range
        // fails with OverflowException. All three enums here are int-backed, so their members
        // always convert.
        var intType =  Convert.ToInt32(type);
        // Dictionary.Add throws ArgumentException if the key is already present, so each id can be
        // registered only once per instance. Registering the same number through two different
        // enums collides as well, because the enum type was discarded in the previous step. The
        // members of the three enums have no numeric value in common, so one subclass can register
        // entries from all of them. A negative key can be stored here, but such an entry is only
        // visible to ContainsText.
        _texts.Add(intType, text);
    }

    /// <summary>
    /// Keys for one set of tutorial texts, nested so outside callers write
    /// LRLanguage.IUTutorialTextType. Most members equal 200000 plus the number in their name, for
    /// example TUTORIAL_IU_TEXT_10001 = 210001 and TUTORIAL_IU_TEXT_21001 = 221001. That keeps them
    /// above every six-digit TextType value and clear of the 200001 to 203004 span of
    /// MUTutorialTextType. GetText takes an int, so members are cast before lookup.
    /// </summary>
    public enum IUTutorialTextType
    {
        /// <summary>
        /// The -1 value matches the negative branch in GetText, so a cast of this member returns
        /// null without a lookup. If a subclass calls AddText with it, the entry is stored under -1
        /// and ContainsText(-1) turns true, yet GetText still returns null.
        /// </summary>
        TUTORIAL_IU_TEXT_NONE = -1,
        /// <summary>
        /// First real key of this enum: AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10001, text)
        /// stores the text under 210001, and GetText(210001) returns it.
        /// </summary>
        TUTORIAL_IU_TEXT_10001 = 210001,
        TUTORIAL_IU_TEXT_10002 = 210002,
        TUTORIAL_IU_TEXT_10003 = 210003,
        TUTORIAL_IU_TEXT_10004 = 210004,
        TUTORIAL_IU_TEXT_10005 = 210005,
        TUTORIAL_IU_TEXT_10006 = 210006,
        TUTORIAL_IU_TEXT_10007 = 210007,
        TUTORIAL_IU_TEXT_10008 = 210008,
        TUTORIAL_IU_TEXT_10009 = 210009,
        TUTORIAL_IU_TEXT_10010 = 210010,
        /// <summary>
        /// The value jumps from 210010 to 210101 here, following the names from 10010 to 10101.
        /// Enum values need not be contiguous and the dictionary looks up exact keys, so an int in
        /// the gap, such as 210050, matches no member and makes GetText throw unless something was
        /// registered under it.
        /// </summary>
        TUTORIAL_IU_TEXT_10101 = 210101,
        TUTORIAL_IU_TEXT_10102 = 210102,
        TUTORIAL_IU_TEXT_10103 = 210103,
        TUTORIAL_IU_TEXT_10104 = 210104,
        TUTORIAL_IU_TEXT_10105 = 210105,
        TUTORIAL_IU_TEXT_10106 = 210106,
        TUTORIAL_IU_TEXT_10107 = 210107,
        TUTORIAL_IU_TEXT_10108 = 210108,
        TUTORIAL_IU_TEXT_10201 = 210201,
        TUTORIAL_IU_TEXT_10202 = 210202,
        TUTORIAL_IU_TEXT_10203 = 210203,
        TUTORIAL_IU_TEXT_10301 = 210301,
        TUTORIAL_IU_TEXT_10302 = 210302,
        TUTORIAL_IU_TEXT_10303 = 210303,
        TUTORIAL_IU_TEXT_10304 = 210304,
        TUTORIAL_IU_TEXT_10305 = 210305,
        TUTORIAL_IU_TEXT_10306 = 210306,
        TUTORIAL_IU_TEXT_10307 = 210307,
        TUTORIAL_IU_TEXT_10401 = 210401,
        TUTORIAL_IU_TEXT_10402 = 210402,
        TUTORIAL_IU_TEXT_10403 = 210403,
        TUTORIAL_IU_TEXT_10404 = 210404,
        TUTORIAL_IU_TEXT_10405 = 210405,
        TUTORIAL_IU_TEXT_10406 = 210406,
        /// <summary>
        /// A new block starting at 211001. Values within a block rise by one, so inserting a member
        /// means choosing an unused number. C# accepts two members with the same value in one enum,
        /// but registering both through AddText makes the second Add throw.
        /// </summary>
        TUTORIAL_IU_TEXT_11001 = 211001,
        TUTORIAL_IU_TEXT_11002 = 211002,
        TUTORIAL_IU_TEXT_11003 = 211003,
        TUTORIAL_IU_TEXT_11004 = 211004,
        TUTORIAL_IU_TEXT_11005 = 211005,
        TUTORIAL_IU_TEXT_11006 = 211006,
        TUTORIAL_IU_TEXT_11007 = 211007,
        TUTORIAL_IU_TEXT_11008 = 211008,
        TUTORIAL_IU_TEXT_11009 = 211009,
        TUTORIAL_IU_TEXT_11010 = 211010,
        TUTORIAL_IU_TEXT_11011 = 211011,
        TUTORIAL_IU_TEXT_11012 = 211012,
        TUTORIAL_IU_TEXT_11013 = 211013,
        TUTORIAL_IU_TEXT_11014 = 211014,
        TUTORIAL_IU_TEXT_11015 = 211015,
        TUTORIAL_IU_TEXT_11016 = 211016,
        TUTORIAL_IU_TEXT_11101 = 211101,
        TUTORIAL_IU_TEXT_11102 = 211102,
        TUTORIAL_IU_TEXT_11103 = 211103,
        TUTORIAL_IU_TEXT_11104 = 211104,
        TUTORIAL_IU_TEXT_11105 = 211105,
        TUTORIAL_IU_TEXT_11106 = 211106,
        TUTORIAL_IU_TEXT_11107 = 211107,
        TUTORIAL_IU_TEXT_11108 = 211108,
        TUTORIAL_IU_TEXT_11109 = 211109,
        TUTORIAL_IU_TEXT_11110 = 211110,
        TUTORIAL_IU_TEXT_11111 = 211111,
        TUTORIAL_IU_TEXT_11112 = 211112,
        TUTORIAL_IU_TEXT_11113 = 211113,
        /// <summary>
        /// The 212001 to 212003 block; like every member here, it only becomes readable after a
        /// subclass has added text for it.
        /// </summary>
        TUTORIAL_IU_TEXT_12001 = 212001,
        TUTORIAL_IU_TEXT_12002 = 212002,
        TUTORIAL_IU_TEXT_12003 = 212003,
        TUTORIAL_IU_TEXT_13001 = 2130001,
        TUTORIAL_IU_TEXT_13002 = 2130002,
        TUTORIAL_IU_TEXT_13003 = 2130003,
        /// <summary>
        /// From here on, each block holds a single member, one per thousand, from 214001 through
        /// 221001.
        /// </summary>
        TUTORIAL_IU_TEXT_14001 = 214001,
        TUTORIAL_IU_TEXT_15001 = 215001,
        TUTORIAL_IU_TEXT_16001 = 216001,
        TUTORIAL_IU_TEXT_17001 = 217001,
        TUTORIAL_IU_TEXT_18001 = 218001,
        TUTORIAL_IU_TEXT_19001 = 219001,  
        TUTORIAL_IU_TEXT_20001 = 220001,
        /// <summary>
        /// The trailing comma after the last member is allowed by C#, so a new member can be
        /// appended below without touching this entry.
        /// </summary>
        TUTORIAL_IU_TEXT_21001 = 221001,
    }

    /// <summary>
    /// Keys for a second set of tutorial texts. Every member after NONE equals 200000 plus the four
    /// digits in its name, so TUTORIAL_MU_TEXT_0101 is 200101 and TUTORIAL_MU_TEXT_3004 is 203004.
    /// This keeps the whole enum between 200001 and 203004.
    /// </summary>
    public enum MUTutorialTextType
    {
        /// <summary>
        /// Same -1 convention as the other tutorial enum: casting it and calling GetText yields
        /// null rather than an exception, so it can stand for no text.
        /// </summary>
        TUTORIAL_MU_TEXT_NONE = -1,
        TUTORIAL_MU_TEXT_0001 = 200001,
        TUTORIAL_MU_TEXT_0002 = 200002,
        TUTORIAL_MU_TEXT_0003 = 200003,
        TUTORIAL_MU_TEXT_0101 = 200101,
        TUTORIAL_MU_TEXT_0102 = 200102,
        TUTORIAL_MU_TEXT_0103 = 200103,
        TUTORIAL_MU_TEXT_0104 = 200104,
        TUTORIAL_MU_TEXT_0201 = 200201,
        TUTORIAL_MU_TEXT_0202 = 200202,
        /// <summary>
        /// The values skip from 200202 to 200501. Ints in between correspond to no member here, and
        /// a lookup with one throws unless a subclass registered it directly, for example through
        /// AddText with a plain int.
        /// </summary>
        TUTORIAL_MU_TEXT_0501 = 200501,
        TUTORIAL_MU_TEXT_0502 = 200502,
        TUTORIAL_MU_TEXT_0601 = 200601,
        TUTORIAL_MU_TEXT_0602 = 200602,
        TUTORIAL_MU_TEXT_0603 = 200603,
        TUTORIAL_MU_TEXT_0604 = 200604,
        TUTORIAL_MU_TEXT_0701 = 200701,
        TUTORIAL_MU_TEXT_0702 = 200702,
        TUTORIAL_MU_TEXT_0703 = 200703,
        TUTORIAL_MU_TEXT_0704 = 200704,
        TUTORIAL_MU_TEXT_0705 = 200705,
        TUTORIAL_MU_TEXT_0706 = 200706,
        TUTORIAL_MU_TEXT_0707 = 200707,
        TUTORIAL_MU_TEXT_0708 = 200708,
        TUTORIAL_MU_TEXT_0709 = 200709,
        TUTORIAL_MU_TEXT_0710 = 200710,
        TUTORIAL_MU_TEXT_0711 = 200711,
        TUTORIAL_MU_TEXT_0712 = 200712,
        TUTORIAL_MU_TEXT_0801 = 200801,
        TUTORIAL_MU_TEXT_0802 = 200802,
        TUTORIAL_MU_TEXT_0803 = 200803,
        TUTORIAL_MU_TEXT_0804 = 200804,
        TUTORIAL_MU_TEXT_0901 = 200901,
        TUTORIAL_MU_TEXT_0902 = 200902,
        TUTORIAL_MU_TEXT_0903 = 200903,
        TUTORIAL_MU_TEXT_0904 = 200904,
        /// <summary>
        /// From 201001 on, the digits in the names pass 09, so the keys move into the 2010xx range;
        /// the rule of 200000 plus the name's suffix still holds.
        /// </summary>
        TUTORIAL_MU_TEXT_1001 = 201001,
        TUTORIAL_MU_TEXT_1002 = 201002,
        TUTORIAL_MU_TEXT_1003 = 201003,
        TUTORIAL_MU_TEXT_1101 = 201101,
        TUTORIAL_MU_TEXT_1102 = 201102,
        TUTORIAL_MU_TEXT_1103 = 201103,
        TUTORIAL_MU_TEXT_1201 = 201201,
        TUTORIAL_MU_TEXT_1202 = 201202,
        TUTORIAL_MU_TEXT_1203 = 201203,
        TUTORIAL_MU_TEXT_1301 = 201301,
        TUTORIAL_MU_TEXT_1302 = 201302,
        TUTORIAL_MU_TEXT_1303 = 201303,
        TUTORIAL_MU_TEXT_1304 = 201304,
        TUTORIAL_MU_TEXT_1305 = 201305,
        TUTORIAL_MU_TEXT_1306 = 201306,
        TUTORIAL_MU_TEXT_1307 = 201307,
        TUTORIAL_MU_TEXT_1308 = 201308,
        TUTORIAL_MU_TEXT_1309 = 201309,
        TUTORIAL_MU_TEXT_1401 = 201401,
        TUTORIAL_MU_TEXT_1402 = 201402,
        TUTORIAL_MU_TEXT_1403 = 201403,
        TUTORIAL_MU_TEXT_1404 = 201404,
        TUTORIAL_MU_TEXT_1501 = 201501,
        TUTORIAL_MU_TEXT_1502 = 201502,
        TUTORIAL_MU_TEXT_1601 = 201601,
        TUTORIAL_MU_TEXT_1602 = 201602,
        TUTORIAL_MU_TEXT_1603 = 201603,
        TUTORIAL_MU_TEXT_1701 = 201701,
        TUTORIAL_MU_TEXT_1702 = 201702,
        TUTORIAL_MU_TEXT_1703 = 201703,
        TUTORIAL_MU_TEXT_1704 = 201704,
        TUTORIAL_MU_TEXT_1705 = 201705,
        TUTORIAL_MU_TEXT_1706 = 201706,
        TUTORIAL_MU_TEXT_1707 = 201707,
        TUTORIAL_MU_TEXT_1708 = 201708,
        TUTORIAL_MU_TEXT_1709 = 201709,
        TUTORIAL_MU_TEXT_1801 = 201801,
        TUTORIAL_MU_TEXT_1802 = 201802,
        TUTORIAL_MU_TEXT_1901 = 201901,
        TUTORIAL_MU_TEXT_1902 = 201902,
        TUTORIAL_MU_TEXT_1903 = 201903,  
        /// <summary>
        /// Blocks such as 2020xx follow the same rule. A member's place in the list does not affect
        /// its value; only the number written after the equals sign does.
        /// </summary>
        TUTORIAL_MU_TEXT_2001 = 202001,
        TUTORIAL_MU_TEXT_2002 = 202002,
        TUTORIAL_MU_TEXT_2003 = 202003,  
        TUTORIAL_MU_TEXT_2101 = 202101,
        TUTORIAL_MU_TEXT_2102 = 202102,
        TUTORIAL_MU_TEXT_2103 = 202103,
        TUTORIAL_MU_TEXT_2104 = 202104,
        TUTORIAL_MU_TEXT_2105 = 202105,
        TUTORIAL_MU_TEXT_2106 = 202106,
        TUTORIAL_MU_TEXT_2107 = 202107,
        TUTORIAL_MU_TEXT_2201 = 202201,
        TUTORIAL_MU_TEXT_2202 = 202202,
        TUTORIAL_MU_TEXT_2203 = 202203,
        TUTORIAL_MU_TEXT_2301 = 202301,
        TUTORIAL_MU_TEXT_2302 = 202302,
        TUTORIAL_MU_TEXT_2303 = 202303,
        TUTORIAL_MU_TEXT_2304 = 202304,
        TUTORIAL_MU_TEXT_2305 = 202305,
        TUTORIAL_MU_TEXT_2306 = 202306,
        TUTORIAL_MU_TEXT_2307 = 202307,
        TUTORIAL_MU_TEXT_2308 = 202308,
        TUTORIAL_MU_TEXT_2401 = 202401,
        TUTORIAL_MU_TEXT_2402 = 202402,
        TUTORIAL_MU_TEXT_2403 = 202403,
        TUTORIAL_MU_TEXT_2404 = 202404,
        TUTORIAL_MU_TEXT_2405 = 202405,
        TUTORIAL_MU_TEXT_2501 = 202501,
        TUTORIAL_MU_TEXT_2502 = 202502,
        TUTORIAL_MU_TEXT_2601 = 202601,
        TUTORIAL_MU_TEXT_2602 = 202602,
        TUTORIAL_MU_TEXT_2603 = 202603,
        TUTORIAL_MU_TEXT_2604 = 202604,
        TUTORIAL_MU_TEXT_2605 = 202605,
        TUTORIAL_MU_TEXT_2606 = 202606,
        TUTORIAL_MU_TEXT_2607 = 202607,
        TUTORIAL_MU_TEXT_2701 = 202701,
        TUTORIAL_MU_TEXT_2702 = 202702,
        TUTORIAL_MU_TEXT_2703 = 202703,
        TUTORIAL_MU_TEXT_2801 = 202801,
        TUTORIAL_MU_TEXT_2802 = 202802,
        TUTORIAL_MU_TEXT_2803 = 202803,
        TUTORIAL_MU_TEXT_2804 = 202804,
        TUTORIAL_MU_TEXT_2901 = 202901,
        TUTORIAL_MU_TEXT_2902 = 202902,
        TUTORIAL_MU_TEXT_2903 = 202903,
        TUTORIAL_MU_TEXT_3001 = 203001,
        TUTORIAL_MU_TEXT_3002 = 203002,
        TUTORIAL_MU_TEXT_3003 = 203003,
        /// <summary>
        /// The last member has no trailing comma, so appending a member below means adding a comma
        /// here first, or the enum will not compile.
        /// </summary>
        TUTORIAL_MU_TEXT_3004 = 203004
    }

    /// <summary>
    /// The general text table keyed by the remaining ids. Its members are grouped by name prefix,
    /// such as ITEM_TYPE_, WORD_, ERROR_ and MAIN_PROGRESS_, and each group occupies its own number
    /// range. Unlike the tutorial enums, its empty member is 0, not negative, so it does not take
    /// the null branch of GetText.
    /// </summary>
    public enum TextType
    {
        /// <summary>
        /// NONE = 0 goes through the dictionary in GetText, so GetText((int)TextType.NONE) throws
        /// KeyNotFoundException unless 0 was registered. Callers holding a possibly empty TextType
        /// should compare with NONE or check ContainsText first.
        /// </summary>
        NONE = 0,
        //----------------------------------
        //
        //          リソース名 １１桁
        //          ７桁プラス　0000
        //
        //----------------------------------

        ITEM_TYPE_RUBY                  = 1001, //"ルビー",
        /// <summary>
        /// The ITEM_TYPE_ members run from 1001 to 1010 without gaps. The quoted text in the
        /// trailing comments is not read by any code; the text actually shown for a key is whatever
        /// the subclass passes to AddText for it.
        /// </summary>
        ITEM_TYPE_COIN                  = 1002, //"コイン",
        ITEM_TYPE_HEART                 = 1003, //"ハート",
        ITEM_TYPE_NORMAL_GACHA_TICKET   = 1004, //"コイン回レバチケ",
        ITEM_TYPE_PREMIUM_GACHA_TICKET  = 1005, //"ルビー回レバチケ",
        ITEM_TYPE_GIFT_POINT            = 1006, //"ギフトポイント",
        ITEM_TYPE_EXP                   = 1007, //"経験値",
        ITEM_TYPE_REVIVE_TICKET         = 1008, //"復活回数",
        ITEM_TYPE_KEY                   = 1009, //"宝箱の鍵",
        ITEM_TYPE_MATERIAL_GACHA_TICKET = 1010, //"宝箱の鍵",

        /// <summary>
        /// BOOSTER_ members occupy 1101 to 1107. Anything after // on these entries, numbers
        /// included, is comment only and does not change the value.
        /// </summary>
        BOOSTER_SHIELD                  = 1101, //"シールド",
        BOOSTER_DOUBLE_EXP              = 1102, //"経験値2倍",                                      20
        BOOSTER_DISTANCE_POINT          = 1103, //"距離申請時間延長",                                20
        BOOSTER_INCREASE_DURATION       = 1104, //"スキル効果時間延長",                              20
        BOOSTER_BOSS_DOUBLE_ATTACK      = 1105, //"ボス攻撃の回数を減少",                            20
        BOOSTER_COMBO_DURATION          = 1106, //"チェリーコース維持時間延長",                      20
        BOOSTER_START_RUSH              = 1107, //"スタートダッシュ",                               

        /// <summary>
        /// WORD_ members run from 1501 to 1531 and resume at 1551 with the WORD_NAME_ members;
        /// numbers between 1532 and 1550 belong to no member of this enum.
        /// </summary>
        WORD_MISSION                    = 1501, //"ミッション",
        WORD_THEME_UNLOCK               = 1502, //"アンロック",                                      20
        WORD_NEXT_MISSION               = 1503, //"次のミッション"
        WORD_LEVEL_BONUS                = 1504, //"レベルアップ",                                    20
        WORD_BONUS_SCORE                = 1505, //"ボーナススコア",                                  20
        WORD_LEVEL_UP_BONUS             = 1506, //"レベルアップボーナス",                            20
        WORD_BGM                        = 1507, //"BGM",                                                   
        WORD_SOUND_FX                   = 1508, //"サウンドFX",                                            
        WORD_PUSH_MESSAGE               = 1509, //"PUSHメッセージ",                                  20
        WORD_LINE_MESSAGE               = 1510, //"LINEメッセージ",                                  20

        WORD_RANKING                    = 1511, //"ランキング",                                      20
        WORD_TROPHY                     = 1512, //"トロフィー",                                      20

        WORD_RELEASE                    = 1513, //"解除", 
        WORD_BEST_SCORE                 = 1514, //"ベストスコア",

        WORD_PAID                       = 1515, //"有料",
        WORD_FREE                       = 1516, //"無料",
        WORD_PURCHASE_INFO              = 1517, //"購入情報",

        WORD_EACH                       = 1518, //"が",
        WORD_LIMITED                    = 1519, //"制限",
        WORD_BONUS                      = 1520, //"ボーナス",

        WORD_LEFT                       = 1521, //"まで",
        WORD_DAY                        = 1522, //"日後",
        WORD_HOUR                       = 1523, //"時間",
        WORD_MIN                        = 1524, //"分",
        WORD_PLACE_POSTFIX              = 1525, //"位",
        WORD_CONTEST                    = 1526, //"対決",

        WORD_PLACE_PREFIX               = 1527, //"第",
        WORD_MAX_LEVEL                  = 1528, //"最大",

        WORD_TODAY                      = 1529, //"今日",
        WORD_ERROR                      = 1530, //"エラー",

        WORD_LV                         = 1531, //"Lv",

        WORD_NAME_CONY                  = 1551, //"コニー",
        WORD_NAME_BROWN                 = 1552, //"ブラウン",
        WORD_NAME_JESSICA               = 1553, //"ジェシカ",
        WORD_NAME_LEONARD               = 1554, //"レオナルド",

        //新規追加
        WORD_THEME_GARDEN       = 1601,               //"庭園",
        /// <summary>
        /// The WORD_THEME_ members and WORD_CHALLENGE_GOAL share the 1601 to 1605 range; the member
        /// just above holds 1601.
        /// </summary>
        WORD_THEME_SPACE        = 1602,               //"宇宙",
        WORD_THEME_WESTERN      = 1603,               //"西部",
        WORD_THEME_FOREST       = 1604,               //"秘境",

        WORD_CHALLENGE_GOAL     = 1605,               //"チャレンジ目標",

        /// <summary>
        /// SYMBOL_WAVE and the two ACTION_ members below each sit alone in their thousand, at 1901
        /// and at 2001 to 2002.
        /// </summary>
        SYMBOL_WAVE             = 1901,                 //"～", 

        ACTION_GET              = 2001,                 //"入手",
        ACTION_LOADING          = 2002,                 //"ローディング",

        /// <summary>
        /// LINE_GUEST_ members take 3001 to 3004, and PUSH_MESSAGE_ members take 4001 and 4002.
        /// Both are looked up the same way as every other TextType value, by casting to int.
        /// </summary>
        LINE_GUEST_MESSAGE              = 3001,                 //パーティータイム達成!!頑張ったご褒美は誰かな？    
        LINE_GUEST_CANNOT_ASK_HEART     = 3002,                 //ゲストはハート申請できません。
        LINE_GUEST_CANNOT_SHOW_OFF      = 3003,                 //ゲストはスコア自慢できません。 
        LINE_GUEST_CANNOT_SHARE         = 3004,                 //ゲストは成果共有できません。

        PUSH_MESSAGE_HEART_FULL                 = 4001,         //ハートが全部たまったよ！宝箱がプレイを待ってるよ♪
		PUSH_MESSAGE_CHECK_PARTY                = 4002,         //君の記録がライバルを抜いたみたい♪見に行こう! 

		/// <summary>
		/// The 5001 to 5014 block continues across the blank lines below. The mixed tab and space
		/// indentation in these entries has no effect on the values.
		/// </summary>
		COIN_IS_NOT_ENOUGH_WANT_BUY     = 5001,         //コインが足りない。どうする？
		RUBY_IS_NOT_ENOUGH_WANT_BUY     = 5002,         //ルビーが足りない。どうする？
		WILL_SAVE_CHANGE                = 5003,         //表示を変更しました。再開時も反映されます。

        SENT_HEART_TO_FRIEND            = 5004,         //プレゼントしました。
        SUCCESS_INVITE_FRIEND           = 5005,         //成功しました。
        HEART_IS_NOT_ENOUGH_WANT_BUY    = 5006,         //ハートが足りない。どうする？
        WILL_USE_CURRENT_CHARACTER      = 5007,         //使用中のキャラクターにしますか？
        SEND_HEART_WILL_GET_GIFT_POINT  = 5008,         //ハートを贈ったらギフトポイントがもらえるよ！
        SEND_HEART_ALREADY_MAX_TRY_TOMMORROW = 5009,    //ハートプレゼントはもう限界！また明日来てくれ～

        NO_MORE_CHARACTER               = 5010,         //さっきの記録：これより先はまだキャラクターがいません。
        NO_MORE_TREASURE                = 5011,         //さっきの記録：これより先はまだトレジャーがいません。

        THEME_IS_LOCKED                 = 5012,         // テーマがロックされているため、ゲームを開始できません。                

        KEY_IS_NOT_ENOUGH_WANT_BUY      = 5013,         // 鍵が足りない。どうする？
        THEME_IS_NOT_VISIBLE            = 5014,         //まだテーマが現れていません。
        //------------------------- エラー ---------------------------------

        ERROR_CHECK_NETWORK             = 7001,     //ネットワークを確認してください。

        /// <summary>
        /// Error texts use three sub-ranges: 7001 to 7013, 7101 to 7102 and 7201 to 7203. Since
        /// GetText throws for an unregistered id, a screen that shows one of these after a failure
        /// relies on the subclass having added it.
        /// </summary>
        ERROR_NETWORK_RETRY             = 7002,     //ネットワークに失敗しました。再試行しますか？

        ERROR_RESTART_FOR_SYNC_GAMEINFO = 7003,     //二人以上でプレーすると、ゲーム情報が互いに異なり正常にプレーできません。ゲームを終了して、「情報を再取得」し、再度プレーしてください。

        ERROR_SEND_HEART_FAIL           = 7004,     //ハートを贈るのに失敗しました！

        ERROR_REQEUST_HEART_FAIL        = 7005,     //ハートを申請するのに失敗しました！
		ERROR_REQEUST_HELP_PARTY_TIME   = 7006,		//ヘルプリクエストに失敗しました

		ERROR_SHOW_OFF_RANK_UP          = 7007,     //あいつにさっきのスコアを自慢するのに失敗しました〜

		ERROR_INVITE_FRIEND             = 7008,     //失敗しました。もう一度試してください。
        ERROR_NETWORK_RETRY_OVER_COUNT  = 7009,     //しばらく経ってからもう一度実行してください

        ERROR_LONGTIME_NO_ACTION        = 7010,     //しばらく操作がありませんでした。
        ERROR_VERIFY_FAIL               = 7011,     //チートを検出しました。ゲーム風の助けが必要です。
        ERROR_LINE_LOGIN_FAIL           = 7012,     //LINEログインに失敗しました。
        ERROR_EVENT_TIME_OUT            = 7013,     //イベント掲示終了しました。

        ERROR_SERVER_VALIDATE_SESSION_TOKEN_FAIL    = 7101,     //セッションエラーです。タイトルからやり直してください。
        ERROR_SERVER_VALIDATE_VERIFY_TOKEN          = 7102,     //他機種でプレイ中です。メッセージ確認してください。

        ERROR_PURCHASE_LAN_FAIL                     = 7201,     //申し訳ございません。現在の言語はご購入いただけません。
        ERROR_PURCHASE_RESERVE_FAIL                 = 7202,     //購入に失敗しました。
        ERROR_PURCHASE_LINE_SDK_FAIL                = 7203,     //購入確認に失敗しました。


		/// <summary>
		/// MSG_ members take 8001 to 8007.
		/// </summary>
		MSG_CAN_USE_NEXT_TIME           = 8001,     //次の機会に利用してください

        MSG_NOT_OPENED_CONTENTS         = 8002,     //オープンしていないコンテンツです。

        MSG_SHARE_TO_TIMELINE           = 8003,     //タイムラインに共有しますか？

        MSG_SEND_LINE_MSG_TO_FRIEND     = 8004,     //LINEから友達にメッセージを送ります。
				
        MSG_LINE_FRIEND_NAME_IS_PROFILE_NAME = 8005, //Lineの友達登録名に代わってプロフィールの名前で登録できます。

        MSG_WRITE_MARKET_REVIEW          = 8006, //他の皆のためにアプリケーションを評価してください(声援してください)

        MSG_QUIT_GAME                    = 8007, //ゲームを終了しますか？

        //---------------------- メインプログレスバー -------------------

        MAIN_PROGRESS_MSG_LOGIN_TO_LINE             = 10001,    //LINEにログイン

        /// <summary>
        /// MAIN_PROGRESS_MSG_ values start at 10001. This is a different key from 1001
        /// (ITEM_TYPE_RUBY), since keys are compared as whole ints.
        /// </summary>
        MAIN_PROGRESS_MSG_LOGIN_TO_SERVER           = 10002,    //サーバーにログイン

        MAIN_PROGRESS_MSG_GET_USER_INFO             = 10003,    //ユーザー情報を取得

        MAIN_PROGRESS_MSG_LOADING_RESOURCE          = 10004,    //Loading Resources

        MAIN_PROGRESS_MSG_LOADING_TUTORIAL          = 10005,    //Loading Tutorial

        //ロード
        MAIN_PROGRESS_ASSETBUNDLE_LIST_LOADING      = 10101,    // AssetBundleリストをロード中

        /// <summary>
        /// The AssetBundle progress texts continue at 10101 to 10106, a hundred above the 10001
        /// block.
        /// </summary>
        MAIN_PROGRESS_ASSETBUNDLE_LIST_CHECKING     = 10102,    // AssetBundleリストをチェック中

        MAIN_PROGRESS_ASSETBUNDLE_PATCH_DOWN        = 10103,    // Cacheファイルが古いか、存在しない

        MAIN_PROGRESS_ASSETBUNDLE_PATCH_LOAD        = 10104,    // AssetBundleパッチを確認しています。

        MAIN_PROGRESS_ASSETBUNDLE_FINISH            = 10105,    // AssetBundle正常読込が完了

        MAIN_PROGRESS_ASSETBUNDLE_ERROR             = 10106,    // AssetBundle読み込みエラー

        //---------------------- ロビー画面 -------------------
        LOBBY_MSG_MAX_LEVEL_REWARD          = 11001,    //レベル%rewardlevel%を達成しました。正面から見るニャンコが大好きなことニャ。

        /// <summary>
        /// Lobby messages start at 11001, and their trailing comments show markers such as
        /// %rewardlevel% and #Level#. Because GetText returns the stored string unchanged, any such
        /// marker stays in the text until the caller replaces it.
        /// </summary>
        LOBBY_MSG_BADGE_GRADE_UP_REWARD     = 11002,    //バッジが昇級しました。努力が認められているニャ。

        LOBBY_MSG_BADGE_NO_EFFECT           = 11003,    //効率化したらダメ。全部ドキドキしていて、最初は効率化しか分からないのだから。

        LOBBY_MSG_BADGE_GET_REWARD          = 11004,    //があなたの気持ちをわかっているのかな？バッジ一つの喜びが３日間大事だが、三日後のニュースには目を輝きながらも目がなくなろうか、少し心配になった。

        LOBBY_MSG_GET_2_CHARACTER           = 11005,    //2キャラクター以上を獲得しました、ルビーを使えますまた!「ガチャ画面」で今すぐ変更しますか？

        LOBBY_MSG_TUTORIAL_REWARD           = 11006,    //報酬を受けましたトレジャーボックスに行ってみましょう！

        LOBBY_MSG_CONTENT_CAN_USE_AT_LEVEL  = 11007,    //"レベル#Level#価値があクイックですよ！使ってみてください〜。
                                
        LOBBY_MSG_GET_BONUS_BOOSTER_START_DASH = 11008, //ゲーム開始時に即座にクイックを使います。

        LOBBY_MSG_OPEN_BOOSTERS             = 11009,    //ゲーム開始時はエントリー2種類をアンロック。

        LOBBY_MSG_GET_BONUS_END_BEGINNER    = 11010,    //キメラランが久しぶりだな。ボーナスコインがあるから、メインで応援するよ♪！

        LOBBY_MSG_TROPHY_MISSION_LOCKED     = 11021,    //チェックバルーンを完了すると、[ランキング/勲章]画面を開くことができます。

        LOBBY_MSG_MISSION_CLOSE_WITHOUT_GET     = 11022,    //報酬は後で受け取りたいですか？ミッション画面を閉じましょう。

        LOBBY_WORD_RANK         = 11051, //現在、%1位

        LOBBY_WORD_BEST_SCORE   = 11052, //過去の最高記録：%Score%m

        LOBBY_WORD_BADGE        = 11053, //バッジ

        LOBBY_WORD_TROPHY       = 11054, //トロフィー

        LOBBY_WORD_HIGHSCORE    = 11055, //最高記録

        LOBBY_WORD_HIGHSCORE_CHEERY     = 11056, //そのスコアでチェリー:%Cheery%

        LOBBY_WORD_HIGHSCORE_DISTANCE   = 11057, //記録で走った距離:%Distance%

        LOBBY_WORD_USE_CHARACTER        = 11058, //使用キャラクター

        LOBBY_WORD_GIFT_POINT           = 11059, //ギフトポイント

        LOBBY_WORD_BADGE_LIST           = 11060, //バッチリスト　//触手可能

        /// <summary>
        /// LOBBY_PROFILE_ members take 11101 to 11105.
        /// </summary>
        LOBBY_PROFILE_INFO_TITLE        = 11101, //プロフィール情報

        LOBBY_PROFILE_INFO_DESC_BADGE   = 11102, //バッジをタップしますと説明コメントを見ることができます。

        LOBBY_PROFILE_INFO_DESC_TROPHY  = 11103, //勲章数は自分がクリアしたテーマの数であり、[勲章解除条件]を満たした時、勲章を得ることが出来ます。

        LOBBY_PROFILE_INFO_DESC_GIFTPOINT   = 11104, //ギフトポイント数はもらったギフトポイントの総計です。

        LOBBY_PROFILE_INFO_GUIDE_BADGE      = 11105, //バッジをタップしますと、説明コメントを見ることができます。


        //---------------------- 取得 ---------------------------
        GET_POSSIBLE_SPACE          = 11401,    //現在のスペースで支払い可能なキャラクター/トレジャーのみに確認することができます。　//0823 table manage
 
        /// <summary>
        /// GET_ members take 11401 to 11404.
        /// </summary>
        GET_SAME_CHARACTER_GUIDE    = 11402,    //自分が持っているキャラクター、または動物コインと交換する可能性があるキャラクターです。

        GET_MSG_SAME_EPISODE        = 11403,    //君の記録はまだターゲットされていない記録です。もう少し、ガンバレ！

        GET_MSG_MOVE_TO_EPISODE     = 11404,    //動鳥コインで交換できるまで1423エピソードに到達しなければなりません。続けて挑戦しますか？

        //---------------------- アップグレード  ---------------------------

        UP_MSG_UPGRADE           = 11501,     //アップグレードしますか?

        /// <summary>
        /// UP_ members use 11501 to 11502 and then 11511 to 11513, so a prefix alone does not fix a
        /// range; the value written on each member does.
        /// </summary>
        UP_MSG_COMMING_SOON       = 11502,     //その機能は開発中です。お楽しみに！


        //-------------------------------------情報UP SCORE BONUS -------------------------------------
        UP_SCORE_BONUS              = 11511,     //スコアUPボーナス

        UP_CHERRY_BONUS             = 11512,     //チェリーUPボーナス

        UP_HP_BONUS                 = 11513,     //HP回復量UPボーナス

        //-------------------------------------ランキング-------------------------------------
        RA_REFRESH_TIME                 = 11601,    // 残り時間

        /// <summary>
        /// RA_ members span 11601 to 11624 in three sub-blocks, each starting at 116x1: 11601,
        /// 11611 and 11621.
        /// </summary>
        RA_TROPHY_RANKING_GUIDE         = 11602,    //勲章数をカウントする記録を上げることで、更新します。

        RA_NEED_FRIEND                  = 11603,    //フレンドが必要です。//本業で実装

        RA_SHOW_200                     = 11604,    //200位まで表示する

        //--------------------------------報酬-------------------------------
        RA_REWARD_TITLE                 = 11611,    //%name%の再会を期待していますから宝物をプレゼントしますね。

        RA_REWARD_GUIDE                 = 11612,    //「新しいプレゼントが届いたぞ！」を玄関の隅にある小さな文字の列にたくさんの文字が踊る。

        RA_REWARD_PARTICIPANT           = 11613,    //曟加賞品

        RA_REWARD_6_TO_10               = 11614,    //6 ~ 10位

        /// <summary>
        /// The #postfix# and #credit# markers in this member's comment are not replaced by this
        /// class; a caller reading the text must substitute them itself.
        /// </summary>
        RA_REWARD_LEFT_GUIDE            = 11615,    //＊#postfix#後に#credit#バーバリコインあります。

        RA_REWARD_UPDATING              = 11616,    //ランキング更新中…

        RA_REWARD_4TH                   = 11617,    //入賞者

        RA_REWARD_5TH                   = 11618,    //入賞者

        RA_RESULT_FINAL_RECORD          = 11621,    //上記記録はLvｌの￥％以上の数字に1ポイントずつ高いです。

        RA_RESULT_TERMS                 = 11622,    //(Lv1~100)x%Coefficient%

        RA_RESULT_REWARD_TITLE          = 11623,    //順位別報酬

        RA_RESULT_REWARD_GUIDE          = 11624,    //＊報酬は毎週配布されます。

        //-------------------------------勲章-------------------------------
        TP_MY_TROPHY                    = 11701,    //自分の勲章

        /// <summary>
        /// TP_ members use 11701 to 11707 and 11721 to 11723; the TR_ members follow from 11801.
        /// </summary>
        TP_HIGHTEST_SCORE               = 11702,    //過去の最高スコア

        TP_HIGHEST_EPISODE_SCORE        = 11703,    //エピソード最高スコア

        TP_EPISODE_MISSION              = 11704,    //エピソードミッション

        TP_EPISODE_STATE                = 11705,    //%ActivityState%の状態です。

        TP_CLEAR_ALL_EPISODE            = 11706,    //100エピソードまですべて

        TP_HAVING                       = 11707,    //現在の所持

        TP_REWARD_GUIDE                 = 11721,    //＊エピソードミッション毎に初勝利状態でクリアすると、勲章を三つ支給します。

        TP_REWARD_NEXT_GOAL             = 11722,    //次に必要な勲章

        TP_REWARD_TROPHY_LEFT           = 11723,    //個

        //-------------------------------勲章新-------------------------------
        TR_SALE_GUIDE                   = 11801,    //"＊トロフィーを販売して{0}リスバーバリークーポン#を入手し、ガチャに使う\nことができます。"
        /// <summary>
        /// The member above carries a {0} marker in its comment, a different style from the % and #
        /// markers elsewhere. GetText treats every stored string the same and fills none of them.
        /// </summary>
        TR_POSSESION                    = 11802,    //"＊所持"
        TR_OBTAIN_COIN                  = 11803,    //"＊獲得"
        TR_COMPLETE_SALE                = 11804,    //"プレゼントが完了しました。"

        //-------------------------------テーマ-------------------------------
        TH_MSG_OPEN_THEME               = 12001,    // テーマ開放を促す案内文、宇宙のエピソードをクリアして、テーマを開放せよ。

        /// <summary>
        /// TH_ members use 12001 to 12004, 12051 to 12052 and 12101 to 12104.
        /// </summary>
        TH_MSG_LOCKED_USER_EFFECT       = 12002,    //未開放テーマです。

        TH_MSG_SELECT_BOOSTER           = 12003,    //クイックが2種類以上ならメッセージ

        TH_MSG_NEED_TROPHY              = 12004,    //勲章が不足しています。あと#num#個手に入れてください。

        /// <summary>
        /// TH_WORD_RANKING (12051) and WORD_RANKING (1511) are distinct keys even though their
        /// comments show the same word, so each needs its own AddText call to be readable.
        /// </summary>
        TH_WORD_RANKING                 = 12051,    // "ランキング"
        TH_WORD_TROPHY                  = 12052,    // "トロフィー"
        //-------------------------------テーマ　新-------------------------------
        TH_SELECT_POSSIBLE_TREASURE     = 12101,    //"現在念頭置いているトレジャーで交換できるキャラクターです。"
        TH_SELECT_POSSIBLE_CHARACTER    = 12102,    //"現在支払うことができるトレジャーです。"
        TH_SELECT_UNLOCK_CONDITION      = 12103,    //"解除条件"
        TH_SELECT_OBTAIN_DESC           = 12104,    //"所持個数" -> "取得情報"

        //-------------------------------キャラクター設定　新-------------------------------
        CH_POWER                = 13001,    //POWER
        /// <summary>
        /// CH_ members spread over 13001 to 13009, 13021 to 13026, 13031 to 13035 and 13201 to
        /// 13213.
        /// </summary>
        CH_SCORE                = 13002,    //スコア
        CH_HP                   = 13003,    //HP
        CH_SKILL                = 13004,    //スキル
        CH_ABILITY              = 13005,    //能力
        CH_MORE                 = 13006,    //その他

        CH_MAX_GRADE            = 13007,    //最高アップグレード

        CH_MAIN_SKILL           = 13008,    //メインスキル
        CH_ADD_SKILL            = 13009,    //追加

        CH_LEVEL_UP_DESC        = 13021,    //アップグレードが可能です。           
        CH_LEVEL_UP_NEW_SKILL_UNLOCK    = 13022,    //アップグレード時スキル能力が上昇します。
        CH_LEVEL_UP_MATERIAL            = 13023,    //レベルアップ材料
        CH_LEVEL_UP_UNLOCK_NEW_SKILL_AT_LEVEL = 13024,  //Lv%know%から追加スキル解放
        CH_NOT_ENOUGH_LEVEL_UP_MATERIAL     = 13025,    //アップグレードに使用する材料が足りません。
        CH_INFO_FREE_CHANCE_GUIDE           = 13026,    //アップグレード時に使ったキャラクターと同じキャラクターが再び出たら新しいキャラクターが現れた時間がリセットされます。

        CH_HELP_DESC_STAR       = 13031,    //星：アップグレード回数
        CH_HELP_DESC_LEVEL      = 13032,    //レベル：所持数や距離記録によって上がります。
        CH_HELP_DESC_HP         = 13033,    //ライフは、バドゥカに触れた回数を減らし、0回になると、キャラクターが消滅します。
        CH_HELP_DESC_POWER      = 13034,    //Power Index POWERは各キャラクタの能力によって加重値が多くて高いです
        CH_HELP_DESC_SCORE      = 13035,    //POWERを基準とするスコア基本倍数を表す数字です。

        //-------------------------------アラジン-------------------------------

        CH_UNLOCK_SKILL_AT_LEVEL            = 13201,    //Lv%%からスキル解放
        CH_REACH_MAX_STAR                   = 13202,    //最大星が達成しました。
        CH_REACH_MAX_LEVEL                  = 13203,    //最大レベル%Lv%
        CH_SKILL_OPENED                     = 13204,    //スキル%%当を解放しました。

        CH_SKILL_ALL_OPENED                 = 13205,    //全てのスキルを解放しました。

        CH_MSG_OPEN_RELAY_SLOT              = 13206,    //2種類以上の複合スキルを使いたかったらMAX!!をタップしたら入力文句が移動します。
        
        CH_AFTER_OPEN_FIRST_SLOT            = 13207,    //開放したスロットを選択した後には、キャラクターを選択し、スロットを提供しました。ゲーム開始時に任意のスロットを入力しなくてももう一度アンロックしたリレースキルを見ることができます。

        /// <summary>
        /// %keepLevel% in this comment is a marker left for the caller to fill.
        /// </summary>
        CH_MSG_SECOND_RELAY_UNLOCK_CONDITION = 13208,    //追加複合スキルがLv%keepLevel%時にアンロック

        CH_SET_SELECT_SLOT                  = 13209,    //スロットの英単語をタップして、ゲーム開始直後に開きたいスロットをタップして設定します。

        CH_SET_DONE                         = 13210,    //複合スキル設定が完了しました。

        CH_SET_CANNOT_EQUIPPED_THE_SLOT     = 13211,    //開きたいキャラクターでしか設定することができません。

        CH_MSG_OPEN_SLOT_AT_READY_POP       = 13212,    //複合スロットのマジックランプのタッチを通じたりガチャを通して入ったキャラクターで設定することができます。

        CH_MSG_FIRST_RELAY_UNLOCK_CONDITION = 13213,  //%lv%使うと開放。レベルが達しない場合は、クイック1つを使用することをお勧めします! 

        //---------------------- 宝箱画面 ---------------------------
        CM_TITLE_CHARACTER          = 14001,    //キャラクター獲得

        /// <summary>
        /// CM_ members use 14001 to 14003 and 14101 to 14105.
        /// </summary>
        CM_TITLE_CHARACTER_CHANGE   = 14002,    //キャラクター置換

        CM_TITLE_TREASURE           = 14003,    //トレジャー獲得

        CM_MSG_CHARACER_SELECT_POP  = 14101,    //ハートがいっぱいなので、ゲームが始まったら持っているキャラクターを選択してください。

        CM_MSG_TREASURE_SELL_POP    = 14102,    //プレゼント消滅

        CM_MSG_NOTHING_TREASURE     = 14103,    //状態を取得した後、お宝が見つからないと、ゲームが終了しました。

        CM_MSG_NO_SCORE             = 14104,    //スコアが0なのでトレジャーがありません。最後のスコアを補完します。

        CM_MSG_TUTORIAL_RELAY_GUIDE = 14105,    //スロットから開けたいトレジャー1枚、2枚目トレジャー1枚以上を条件にスロット1枚以上を獲得してください。

        //---------------------- ガチャ ---------------------------

        GA_MSG_CHARACTER_GUIDE      = 15001,    //表示キャラクター

        GA_MSG_TREASURE_GUIDE       = 15002,    //表示獲得確率

        GA_MSG_GET_NEW_CHARACTER    = 15003,    //NEWキャラクターを獲得できます

        /// <summary>
        /// The %s# markers in the GA_MSG_ comments appear once or twice per text. Filling them, in
        /// whatever order, is done outside this class, since GetText returns the raw string.
        /// </summary>
        GA_MSG_GET_NORMAL_GACHA_TICKET      = 15004,    //普通の%s#カチャチケットが%s#個増えました。

        GA_MSG_WANT_NORMAL_GACHA            = 15005,    //普通アタッチを回転しますか？

        GA_MSG_WANT_PREMIUM_GACHA           = 15006,    //プレミアムアタッチを回転しますか？

        GA_MSG_WANT_MATERIAL_GACHA          = 15007,    //材料ガチャを回してみましょうか？

        GA_MSG_WANT_NORMAL_GACHA_BY_COIN    = 15008,    //コイン%s#を使いますが、普通をアタッチでガチャしてみましょうか？

        GA_MSG_WANT_PREMIUM_GACHA_BY_RUBY   = 15009,    //ルビー%s#を使いますが、プレミアムガチャチケで抽選してみましょうか？

        GA_MSG_WANT_MATERIAL_GACHA_BY_RUBY  = 15010,    //ルビー%s#を使いますが、材料ガチャをここに回してみましょうか？

        /// <summary>
        /// GA_TYPE_ (15101 to 15103), GA_RESULT_ (15201 to 15203) and GA_LIST_ (15301 to 15306)
        /// follow the GA_MSG_ block.
        /// </summary>
        GA_TYPE_NORMAL_GACHA    = 15101,    //通常ガチャ

        GA_TYPE_PREMIUM_GACHA   = 15102,    //プレミアムガチャ

        GA_TYPE_MATERIAL_GACHA  = 15103,    //材料ガチャ
        
        GA_RESULT_SKILL_LEVEL   = 15201,    //ガチャの結果によるスキルレベル

        GA_RESULT_ALL_CAPACITY  = 15202,    //全てのパワー上昇

        GA_RESULT_MATERIAL_DESC = 15203,    //素材ガチャを通い、レベルアップができます。

        GA_LIST_GUIDE          = 15301,    //獲得可能なキャラクター/トレジャー表示

        GA_LIST_TITLE          = 15302,    //ガチャがあるものリスト

        GA_LIST_HAVING         = 15303,    //現在所持数（ガチャオーラ入りのリスト用）

        GA_LIST_NORMAL_GACHA   = 15304,    //以下、普通カードで得ることができるキャラクター/トレジャー（レートがなくても何も獲得できないこともガチャ内容で）

        GA_LIST_PREMIUM_GACHA  = 15305,    //以下、アタッチを持ってエンペローバーが得られるキャラクター/トレジャー（レートがなくても何も獲得できないこともガチャ内容で）

        GA_LIST_MATERIAL_GACHA = 15306,    //以下、材料ガチャを通って得られる素材

        //---------------------- フレンド画面 --------------------------

        FR_MSG_FRIENDS_GUIDE     = 16001,    //フレンドにハート一つを食べて友情ポイント1ポイントずつ加わります。

        /// <summary>
        /// FR_ members occupy 16001 to 16015 with no gaps.
        /// </summary>
        FR_MSG_INVITE_GUIDE      = 16002,    //友達を紹介すると獲得するハート倍加2ハートを招待します。

        FR_MSG_GIFTPOP_AMOUNT    = 16003,    //友達からプレゼントしたハートを確認することができます

        FR_MSG_GIFTPOP_GUIDE     = 16004,   //胸像友情ポイントを.1ポイント追加します。

        FR_MSG_NO_GIFT           = 16005,   //現在届いたハートがありません。

        FR_MSG_OPEN_GIFT         = 16006,   //ハート4個をどっさり受けました。

        FR_MSG_RECEIVE_GIFT      = 16007,   //ありがとう！届いたハートをすべて受けました。

        FR_MSG_TOTAL_INVITE      = 16008,   //総累積回数

        FR_MSG_TODAY_INVITE_COUNT = 16009,  //今日の招待可能回数%Count%

        FR_MSG_INVITE_REWARD_GUIDE = 16010, //フレンドを招待すると友人・自分両方で毎回ハートが20加算されます。

        FR_MSG_INVITE_FRIEND_TO_GAME = 16011, //今日は何人のLINEフレンドを招待してハートをたくさんプレゼントしましょう〜。/// たくさんたくさんハートエクスチェンジしよう(笑）/// 楽しくプレイ！新キャラクター獲得！NYANKONG

        FR_MSG_HEART_DOUBLE_EVENT = 16012,  //今日ハートを贈ると返還ハートが2倍！

        FR_MSG_INVITE_ADAY_COUNT_IS_OVER = 16013, //本日の招待可能回数を超えました。 //ハートを約束した。ポイントを受け取った。

        FR_MSG_INVITE_TOTAL_COUNT_IS_OVER = 16014,  //累積回数を超えました

        FR_MSG_INVITE_NO_FRIENDS = 16015, //招待するフレンドがいません。LINEに登録された友だちを招待対象から除外した結果です。

        //---------------------- ステージ画面  --------------------------
        ST_ONLY_CAN_USE               = 16501,    //パーティータイムフレンズは、パーティータイム中にのみ利用できます。

        /// <summary>
        /// ST_ members use 16501 to 16503, 16511 to 16515 and 16521 to 16524.
        /// </summary>
        ST_CAN_OBTAIN_TROPHY          = 16502,    //%复数%個以上の勲章獲得の時，成勲できます。

        ST_NO_HAVE_CHA_MOVE_TO_GACHA  = 16503,    //所持キャラクターがありません。[ガチャ]画面に移動しますか？

        ST_CHAPTER_LIST_TITLE         = 16511,    //テーマミッションリスト

        ST_CHAPTER_LIST_TIEM_TITLE    = 16512,    //%いくつかの%明細のテーマのミッションを

        ST_CHAPTER_LIST_NEED_TROPHY   = 16513,    //必要な勲章%rewardTrophy%個

        ST_CHAPTER_LIST_CLEARED       = 16514,    //クリア

        ST_CHAPTER_TROPHY_NAME        = 16515,    //%geme_name%の勲章

        ST_CHAPTER_OPEN_NEW           = 16521,    //もう一枚のキャラクターまで獲得すると、プレイすることができます。

        ST_CHAPTER_CLEAR_MSG          = 16522,    //キャラクター%ChaName%の育成クリア

        ST_CHAPTER_CLEAR_REWARD_GUIDE = 16523,    //那覇表示のすべてのキャラクターを第7レベルアップすると、報酬を獲得しました。

        ST_CHAPTER_CLEAR_TITLE        = 16524,    //育成クリア報酬

        //---------------------- 日課画面  -------------------------
        QU_MSG_REWARD_POP_CONGRATURATION  = 17001,    //おめでとうございます。

        /// <summary>
        /// QU_ members take 17001 to 17005.
        /// </summary>
        QU_MSG_REWARD_POP_MESSAGE         = 17002,    //報酬を受けました。

        QU_GUIDE_DAILY                    = 17003,    //毎日 %s#個完了したら、上記の報酬が支給されます。

        QU_GUIDE_CHALLENGE                = 17004,    //ミッションをクリアすると報酬が支給されます。\nチャレンジ目標は繰り返し可能です。\n

        QU_DAILY_RESET_TIME               = 17005,   //デイリー初期化 @Hour@:00


        //---------------------- メール画面  -------------------------
        MAIL_MSG_7DAYS_EXPIRE           = 18001,    //メールは７日後に消滅します。

        /// <summary>
        /// MAIL_ members span 18001 to 18005, 18101 to 18103 and 18201.
        /// </summary>
        MAIL_MSG_RECEIVED_ALL           = 18002,    //すべてを受けました。

        MAIL_MSG_NOTING_HAVE            = 18003,    //受信したメールがありません。

        MAIL_MSG_COANNOT_REVCEIVE_HEART = 18004,    //ハートが満ちているのでハートを受けることができません。

        MAIL_MSG_GUIDE_SHOW_100_ONCE    = 18005,    //クイックメニューに移動すると、最大100個まで表示できます。

        //---------- メール　時間 ---------
        MAIL_TIME_TEXT_TODAY     = 18101,   //今日

        MAIL_TIME_TEXT_YESTERDAY = 18102,   //昨日

        MAIL_TIME_TEXT_BEFORE_N_DAY = 18103, // %1日前
        
        MAIL_TITLE_HEART_REQUEST = 18201,       //ハート申請 

        //---------------------- ショップ  -------------------------
        SHOP_WANT_TO_BUY_RUBY   = 19001,    //板の殻でルビー%s#を買いますか？

        /// <summary>
        /// SHOP_ members run through 19001 to 19006, 19011 to 19013, 19021 to 19022 and the
        /// SHOP_MSG_EVENT_ block at 19031 to 19036.
        /// </summary>
        SHOP_WANT_TO_BUY_COIN   = 19002,    //板の殻でコイン%s#を買いますか？

        SHOP_WANT_TO_BUY_HEART  = 19003,    //ハートを入手しますか。

        SHOP_WANT_TO_BUY_KEY    = 19004,    //板の殻のカギ%s#を買いますか？

        SHOP_WANT_TO_BUY_KEY_BY_COIN    = 19005,    //板の殻のカギ%s#を%s#コインで購入しますか？

        SHOP_BUY_SUCCESS                = 19006,    //購入されました。

        SHOP_KEY_GUIDE                  = 19011,    //ガチャが回る「宝箱の鍵」、「材料宝の鍵」

        SHOP_BTN_REQUST_HEART           = 19012,    //ハートを要求する

        SHOP_BTN_INVITE_FRIEND          = 19013,    //友達を招待する

        SHOP_MSG_ASK_HEART_TO_FRIEND    = 19021,    //フレンドにハートを要請しますか。

        SHOP_MSG_ASKING_HEART_MSG_WILL_SEND = 19022,    //#%s#にハートリクエストメッセージを送信しました。

        //-----------------イベント ------------

        SHOP_MSG_EVENT_RUBY_LIMITED     = 19031,    //#%s#月%s#日 %s#まで！

        SHOP_MSG_EVENT_RUBY_BONUS       = 19032,    //ルビーパッケージ購入時%s#%追加した価値を受け取ります。

        SHOP_MSG_EVENT_COIN_BONUS       = 19033,    //コインパッケージを買うとき、#バブル%余った値を受け取ります。

        SHOP_MSG_EVENT_HEART_BONUS      = 19034,    //ハートパッケージ購入時%s#%追加した価値を受け取ります。

        SHOP_MSG_EVENT_KEY_BONUS        = 19035,    //鍵を一つ買うときコインを、%s%追加二つ受け取ります。

        SHOP_MSG_EVENT_KEY_BONUS_DOUBLE_MORE = 19036,   //コインから鍵を%s個選択し、鍵を%s%更に2倍受け取ります。


        //---------------------- パーティータイムフレンズ  -------------
        PT_TITLE_MY_PARTY               = 20001,    //マイパーティータイム

        /// <summary>
        /// PT_ members start at 20001. These five-digit values are far below 200001, where
        /// MUTutorialTextType begins, so they do not clash in the shared table.
        /// </summary>
        PT_TITLE_FRIENDS_PARTY          = 20002,    //フレンドパーティータイム

        PT_TYPE_PARTY_TIME              = 20003,     //パーティータイム

        PT_CONTENT_PARTY_FRIENDS        = 20101,    //時々フレンドにハートを頼んだり、記録で楽しくゲームプレイ！

        PT_CONTENT_AVAILABLE_REQUEST    = 20102,    //可能なハート申請回数が利用できます。

        PT_CONTENT_REWARD_CHARACTER     = 20103,    //目標個数にキャラクターリワードが指定されています。

        PT_CONTENT_REWARD_TREASURE      = 20104,    //他の達成度賞にトレジャーが与えられます。

        PT_CONTENT_PARTY_GOAL           = 20105,    //％個

        PT_CONTENT_FRIENDSHIP           = 20106,    //現在： | +①%ポイント

        PT_CONTENT_FRIENDS_PARTY        = 20107,    //フレンドパーティータイム

        PT_CONTENT_HELP_PERCENT         = 20108,    //他のフレンドの総貢献%+①％

        PT_CONTENT_RESULT_PLAY          = 20109,    //今プレイ

        PT_CONTENT_RESULT_PARTY         = 20110,    //パーティータイム
        
        PT_CONTENT_RESULT_GIFTPOINT     = 20111,    //パーティータイムフレンズ2回/日1ポイント。

        PT_CONTENT_MY_PARTY             = 20112,    //自分のパーティータイムからキャラクター獲得率２倍を2回/日人にハートリクエストして使うことができます。                 
        
        PT_CONTENT_POSSIBLE_REWARD      = 20113,    //リスト表示される時、友情ポイントの差を反映した表示

        PT_CONTENT_REWARD_LEVEL         = 20114,    //必要なバーバリーの宝物10個以上のレベル9以上

        PT_CONTENT_TODAY_LEFT_COUNT     = 20115,    //残り回数

        PT_CONTENT_MY_RECORD            = 20116,    //自分の記録

        PT_CONTENT_FRIEND_PARTICIPATED_RANKING = 20117,    //参加中のフレンドランキング

        /// <summary>
        /// This is the 20201 to 20218 block; the tab-indented entries below still belong to the
        /// same enum.
        /// </summary>
        PT_MSG_KEEP_RUNNING             = 20201,    //残り回数がなくても記録更新が受けられるかどうかは自由に走らせます。

        PT_MSG_SECRET_PARTY_WILL_OPEN   = 20202,    //オープンされるシークレットパーティータイム。行って見ようかな？

        PT_MSG_REQUEST_DESC             = 20203,    //リストから時のハートをタップしてください申請できます。

        PT_MSG_PARTY_FRIENDS_DESC       = 20204,    //プレイできます。

        PT_MSG_HELPLIST_DESC            = 20205,    //フレンドの順位中の友情ポイントの順です。

        PT_MSG_REWARD_DESC              = 20206,    //100ポイント追加時キャラクター、1000ポイント追加時お宝進化。

        PT_MSG_REQUEST_CAN_BE_UPTO_10   = 20207,    //救助依頼は10日まで生きることができます。

        PT_MSG_NO_JOIN_FRIENDS          = 20208,    //互いに参加したフレンドがいません。

        PT_MSG_REQUEST_HELP             = 20209,    //%s#氏のパーティータイム達成ヘルプしてください!

        PT_MSG_TIMEOVER                 = 20210,    //相手司令官がアイテムを見つかれず、今いなくなるのではありません。

        PT_MSG_PARTY_IS_NOT_POSSIBLE    = 20211,    //相手司令官宝の玉がないのでパーティータイムが出来ません。

        PT_MSG_ASK_REQUEST              = 20212,    //依頼しますか?

        PT_MSG_CAN_SEND_5_THANK_MSG     = 20213,    //でヘルプへのお礼が送れます。

        PT_MSG_SEND_THANK_MSG_GET_GIFT_POINT = 20214,   //私の記録はない指揮官の記録達成に助けを惜しまないためGiftpointをもらいました。

		PT_MSG_RESET_TICKET_AT_TIME     = 20215,    //%s時間にカウント初期化

		PT_MSG_RECHARGE_TICKET          = 20216,    //すべてのフレンズリクエストカウント1回/日回復

		PT_MSG_RESET_MYPARTY_TICKET     = 20217,    //2時間後、自分のパーティータイム再度挑戦できます（持続中）

		PT_MSG_DONE_REQUEST_GET_GIFT_POINT = 20218,    //救助要請に準拠して1日1回ギフトポイント加算

		//------------------------------ tutorial str --------------------------------------
        PT_TUTORIAL_MSG_MYPARTY_TITLE = 20301,     //マイパーティータイム
        /// <summary>
        /// The PT_TUTORIAL_MSG_ members (20301 to 20306) are TextType keys, separate from the two
        /// tutorial enums above.
        /// </summary>
        PT_TUTORIAL_MSG_MYPARTY_DESC  = 20302,     //ハートをもらったらマイパーティータイムが進行し、%stringValue%回解除すると自動的にskip。
        PT_TUTORIAL_MSG_MYPARTY_BTN_REQUEST = 20303,    //解除条件未達によるハート申請可能ボタンは好きなタイミングでスキップ(一時的に2回/日制限なしソド)。
        PT_TUTORIAL_MSG_FRIENDSPARTY_TITLE  = 20304,    //フレンドパーティータイム
        PT_TUTORIAL_MSG_FRIENDSPARTY_DESC   = 20305,    //友達と記録で楽しくゲームプレイ！
        PT_TUTORIAL_MSG_BTN_PLAY = 20306,    //クリックしてプレイします。

		//---------------------- イベント -------------------------
        PT_MSG_EVENT_MY_PARTY_SALE          = 20401,    //金欠から獲得できるキャラクター2倍サービス期間

        PT_MSG_EVENT_FRIENDS_PARTY_SALE     = 20402,    //3日間はパーティータイムフレンズを楽しくプレイして、記録でキャラクター可能もの

        //---------------------- イベント集約画面  -------------------------
        EV_ATTEND_GUIDE                 = 21001,    //毎日ログインしておけば、無料でプレゼントを差し上げます。

        /// <summary>
        /// EV_ members cover 21001 through 21159 in small sub-blocks; 21159 is the highest
        /// five-digit value in TextType.
        /// </summary>
        EV_ATTEND_EVENT_TIME            = 21002,    //イベント期間中は%Day%日

        EV_WEEKLY_RANKING_GUIDE         = 21011,    //全世界のプレイヤーと競争して勲章ランキングイベント

        EV_WEEKLY_RANKING_EPISODE_TITLE = 21012,    //ｴﾋﾟｿｰﾄﾞﾀｲﾄﾙ中から%count%個のエピソードを選択することによって

        EV_GACHA_COUPON_NORMAL_GUIDE    = 21021,    //ノーマルガチャチケット獲得

        EV_GACHA_COUPON_PREMIUM_GUIDE   = 21022,    //プレミアムガチャチケット獲得

        EV_GACHA_COUPON_REWARD_POP_MESSAGE = 21023, //報酬ポップアップ本文

        EV_SPECIAL_HEART_SHOP_DESC      = 21031,    //ハート

        EV_SPECIAL_KEY_SHOP_DESC        = 21032,    //鍵

        EV_SPECIAL_SHOP_GUIDE           = 21033,    //%1日回/1回の半額でブレイクします。

        EV_SPECIAL_HEART_BUY_MESSAGE    = 21034,    //#%s##%s#通りのOKをタップするとハートを１つゲットします。

        EV_SPECIAL_KEY_BUY_MESSAGE      = 21035,    //#%s#%s#通りOKをタップすると@カギ@を1つ獲得します。

        EV_SPECIAL_ALREADY_USING        = 21036,    //現在、単語タップイベントを進行中です。増分時間を購入46延長プレゼントしますか？

        EV_SPECIAL_WORD_MIN             = 21037,    //％%に時間を使用して延長

        EV_BUFF_MSG_EPISODE_COIN_UP     = 21041,    //前の勝利したストリーキングコインが増加

        EV_BUFF_MSG_PARTY_COIN_UP       = 21042,    //パーティータイムフレンズ成功したときのコインが増加

        EV_BUFF_MSG_REVIVE_SALE         = 21043,    //生き残りの価格が下落しました。

        EV_CONNECTION_MESSAGE           = 21051,    //利用することができる情報提供の表示

        EV_OPEN_EVENT_WESTERN           = 21061,    //西部劇開催中

        EV_NOTICS_EVENT_DONT_SHOW_TODAY = 21071,    //今日は開けない

        EV_BEGINNER_INFO_GUIDE          = 21101,    //合計3ビンゴを完了すると、「お知らせ内容」が作動します

        EV_BEGINNER_INFO_SHIELD_TITLE   = 21102,    //プレミアムクイック

        EV_BEGINNER_INFO_SHIELD_DESC    = 21103,    //次の場合、アウト時に消えず覚えていない

        EV_BEGINNER_INFO_HEART_TITLE    = 21104,    //ハートのリチャージ時間は半分

        EV_BEGINNER_INFO_HEART_DESC     = 21105,    //自動リチャージ時間は半分と早くなります

        EV_BEGINNER_INFO_DAMAGE_TITLE   = 21106,    //初期ライフ

        EV_BEGINNER_INFO_DAMAGE_DESC    = 21107,    //ライフは常に2回に固定され、スコア倍加機される速度が減少します

        EV_BEGINNER_NOTICS_ACTIVATE_DESC    = 21151,    //君はもう育成力が大きく、マルチチェリー効果のスキルを持っています。

        EV_BEGINNER_NOTICS_HEART_RECHARGE_DESC  = 21152,    //ハートのリチャージ時間が半分に早まりました。

        EV_CHALLENGE_DESC               = 21153,    //チャレンジ目標を全部クリアすると、報酬を受け取ることができます。

        EV_CHALLENGE_REWARD_DESC        = 21154,    //クリア報酬

        EV_CHALLENGE_CHARACTER_DESC     = 21155,    //キャラクター個別の目標指定

        EV_CHALLENGE_CHARACTER_ALL_DESC = 21156,    //選択されたキャラクターをプレイしてクリアします

        EV_CHALLENGE_THEME_DESC         = 21157,    //テーマの個別目標指定

        EV_CHALLENGE_THEME_ALL_DESC     = 21158,    //選択した#テームプレイしてクリア

        EV_CHALLENGE_CLEAR_ALL          = 21159,    //クリアしたチャレンジ目標があります、（イベント結果で報酬受け取り）
        
        //------------------------インゲーム -------------
        INGAME_WORD_REWARD             = 100001,    //キャラクター育成報酬

        /// <summary>
        /// INGAME_ members jump to six digits, starting at 100001. Even the largest TextType value
        /// stays inside int range, so Convert.ToInt32 in AddText cannot overflow on them.
        /// </summary>
        INGAME_WORD_COLLECTED          = 100002,    //集めました

        INGAME_WORD_CONTRIBUTION_PERCENT = 100003,   //他のフレンドの総貢献

        INGAME_WORD_GIFT_POINT         = 100004,    //友情ポイント

        INGAME_WORD_MY_ACHIEVEMENT     = 100005,    //私の成果

        INGAME_WORD_TROPHY_LOCK        = 100006,    //勲章達成条件

        INGAME_WORD_COMPLETE           = 100007,    //完全に獲得

        INGAME_WORD_STAGE_REWARD       = 100008,    //追加のキャラクターを出現させる方法がある場合

        INGAME_WORD_STAGE_RETRY_REWARD = 100009,    //リベンジする 

        INGAME_WORD_STAGE_MISSION_POP_TITLE = 100010, //ステージミッション

        INGAME_WORD_STAGE_TITLE        = 100011,    //越えるもの

        INGAME_WORD_EPISODE_MSSION_TITLE = 100012,    //エピソードミッション

        INGAME_WORD_EPISODE_MSSION_ALLCLEAR = 100013,    //エピソードミッション全てクリア

        INGAME_WORD_SALLY_REWARD_TITLE = 100014,    //獲得

        INGAME_WORD_SALLY_TIME_BONUS = 100015,    //制限時間ボーナス

        //リザルト
        INGAME_MSG_RESULT_LEVELUP_GUIDE     = 110001,   //こに持ちましょう

        /// <summary>
        /// Result texts at 110001 to 110005 and revive texts at 110101 to 110107 follow.
        /// </summary>
        INGAME_MSG_RESULT_RANKUP_GUIDE      = 110002,   //おかげでたくさん受け取りました【ランクアップ]

        INGAME_MSG_RESULT_PARTY_OPEN        = 110003,   //%sを%m%が破りました。 //Target

        INGAME_MSG_RESULT_COMPELTED_TROPHY  = 110004,   //%s十%2%個勲章達成

        INGAME_MSG_RESULT_NOTHING_REWARD    = 110005,   //君のおかげでアイテムがもらえませんでした。[アイテム所在を見える]

        //リバイブ
        INGAME_MSG_REVIVE_DEFAULT           = 110101,       // ３回リバイブしました。君の成果を見せて!

        /// <summary>
        /// Text for this key is returned exactly as the subclass stored it, so a line break appears
        /// only if the stored string contains one.
        /// </summary>
        INGAME_MSG_REVIVE_POSION            = 110102,       // 受けた追加のダメージがある場合は、マイナスの復活金額で表示されます。\nだから%s%を膝付けます。

        INGAME_MSG_REVIVE_WEEK_RECORD       = 110103,       // 週間記録: #1位が%m%でしたが、%m%ニャンコが涙含めて、\n苦しんでいます。助けてニャンコ～00。

        INGAME_MSG_REVIVE_RANK_UP           = 110104,       // あいつの記録を破ると順位が%s%位まで上がります。

        INGAME_MSG_REVIVE_MY_BEST           = 110105,       // 現在スコア%s%点、あいつの%s%点を破るまであと%s%点です。

        INGAME_MSG_REVIVE_TROPHY            = 110106,       // バルーンを%s%個得ることができました。

        INGAME_MSG_RELAY                    = 110107,       // 複合スキルが開放された状態でゲームを終了すると、追加したスロットを通過し、トレジャーの体が増えます。

        //BU

        INGAME_MSG_RESULT_BEGINNER_END  = 111001,   //だけだ

        /// <summary>
        /// The 111001 to 111014 block holds further in-game result and continue texts.
        /// </summary>
        INGAME_MSG_RESULT_OPEN_CHARACTER = 111002,   //キャラクター獲得

        INGAME_MSG_RESULT_OPEN_TREASURE = 111003,   //トレジャー獲得

        INGAME_MSG_RESULT_OPEN_CAPSULE = 111004,   //ガチャチケット獲得

        INGAME_MSG_RESULT_STAGE_PAUSE_FAIL = 111005,   //%s%終わった. もっと頑張ります!

        INGAME_MSG_RESULT_STAGE_NORMAL_FAIL = 111006,   //ミッションを完了できませんでした。

        INGAME_MSG_RESULT_STAGE_BOSS_FAIL = 111007,   //@val@さんに压倒された。

        INGAME_MSG_RESULT_STAGE_TIME_FAIL = 111008,   //%s%の制限時間を超えました。

        INGAME_MSG_REWARD_TROPHY_STAGE = 111009,   //バルーン%s%枚

        INGAME_MSG_CONTINUE_STAGE_MISSION_FAIL = 111010,   //失敗だ。本会議が終わることが出来ません。

        INGAME_MSG_CONTINUE_STAGE_MISSION_COMPLETE = 111011,   //ﾘｻﾞﾙﾄ画面では、レアスロットとコモンスロットの状態を確認できます。

        INGAME_MSG_CONTINUE_PARTYTIME = 111012,   //%s%をもう一回会いたいという気持ちが溢れ出る。

        INGAME_MSG_CONTINUE_COMMON_CHARACTER_ENERGE = 111013,   //%s%に%s%のエネルギーが注入される

        INGAME_MSG_BOSS_ATTACK = 111014,   //強敵が近づいて来ます。

        /// <summary>
        /// The INGAME_TUTORIAL_MSG_SWIPE_ members use seven-digit values from 1112001 to 1112010,
        /// still well within int.
        /// </summary>
        INGAME_TUTORIAL_MSG_SWIPE_TITLE = 1112001,   //ニャンコランのプレイ方法

        INGAME_TUTORIAL_MSG_SWIPE_TOP = 1112002,   //画面を上側にスワイプすると\nニャンコが上側に移動します。

        INGAME_TUTORIAL_MSG_SWIPE_LEFT = 1112003,   //画面を左側にスワイプすると\nニャンコが左側に移動します。

        INGAME_TUTORIAL_MSG_SWIPE_RIGHT = 1112004,   //画面を右側にスワイプすると\nニャンコが右側に移動します。

        INGAME_TUTORIAL_MSG_SWIPE_BOTTOM = 1112005,   //画面を下側にスワイプしてニャンコの足を調整してください。

        INGAME_TUTORIAL_MSG_SWIPE_BOTTOM_SUB = 1112006,   //画面の下部をスワイプすると\n足が下方修正されます。

        INGAME_TUTORIAL_MSG_SWIPE_SALLY_TIME = 1112007,           //告知の内容が変更になり、\nチェリーソーダを毎秒500点ずつ獲得できます。

        INGAME_TUTORIAL_MSG_SWIPE_SALLY_ATTACK = 1112008,           //出撃中の攻撃による失敗はありません。\nその間に沢山の点数を獲得しましょう。

        INGAME_TUTORIAL_MSG_SWIPE_SKILL_TITLE = 1112009,    //複合スキルの体験タイム!

        INGAME_TUTORIAL_MSG_SWIPE_SKILL_TOUCH = 1112010,   //画面を素早くタップ(E→G→T→Y)すると\n複合スキルが成立します。


        //イベント
        INGAME_EVENT_CONTINUE_SALE = 113001,    //ノーマルガチャチケット獲得

        /// <summary>
        /// The last member keeps a trailing comma, so new members can be added below it directly.
        /// Any new value must differ from every number already registered, or AddText throws on the
        /// duplicate.
        /// </summary>
        INGAME_EVENT_FREE_CHARACTER_RESULT = 113002,    //獲得可能な無料キャラクター育成
    }

}
