/*
 * Builds the Thai text table by calling the inherited AddText once for every key, all inside the
 * LRThai constructor. Keys come from three key types: TextType for general interface, message and
 * error text, and MUTutorialTextType and IUTutorialTextType for tutorial lines. Each call pairs
 * one key with one literal string. The strings can hold \n line breaks, composite-format
 * placeholders such as {0} or {0:00}, and <color> rich-text tags, and they are stored exactly as
 * written; nothing here fills a placeholder or renders a tag. Many keys share the same wording,
 * but each call stores its own entry, so changing the wording of one key leaves the other keys
 * unchanged.
 */
using UnityEngine;

/// <summary>
/// Thai subclass of LRLanguage with no fields or methods of its own. All of its work happens in the
/// constructor, so creating an instance is what fills the table.
/// </summary>
public class LRThai : LRLanguage
{
	/// <summary>
	/// The base() call runs LRLanguage's parameterless constructor before this body, so whatever
	/// state the base prepares exists before the first AddText call. Every statement in the body is
	/// an AddText call, so each new LRThai instance registers the whole table again.
	/// </summary>
	public LRThai() : base()
	{
		// Item-type names. The gacha ticket entries mix Latin words into the Thai text, so the
		// font used to display them needs glyphs for both scripts.
		AddText (TextType.ITEM_TYPE_RUBY					, "ทับทิม");
		AddText (TextType.ITEM_TYPE_COIN					, "เหรียญ");
		AddText (TextType.ITEM_TYPE_HEART					, "หัวใจ");
		AddText (TextType.ITEM_TYPE_NORMAL_GACHA_TICKET		, "ตั๋ว Normal Gacha");
		AddText (TextType.ITEM_TYPE_PREMIUM_GACHA_TICKET	, "ตั๋ว Premium Gacha");
		AddText (TextType.ITEM_TYPE_GIFT_POINT				, "คะแนนของขวัญ");
		// The experience item keeps the Latin abbreviation instead of a Thai word.
		AddText (TextType.ITEM_TYPE_EXP						, "EXP");
		AddText (TextType.ITEM_TYPE_REVIVE_TICKET			, "ตั๋วคืนชีพ");
		AddText (TextType.ITEM_TYPE_KEY						, "กุญแจ");
		AddText (TextType.ITEM_TYPE_MATERIAL_GACHA_TICKET	, "ตั๋ว Gacha วัตถุดิบ");
		
		AddText (TextType.BOOSTER_SHIELD			, "언리미티드 쉴드(사용 안함)");
		AddText (TextType.BOOSTER_DOUBLE_EXP		, "더블 경험치(사용 안함)");
		AddText (TextType.BOOSTER_DISTANCE_POINT	, "스코어+3(사용 안함)");
		AddText (TextType.BOOSTER_INCREASE_DURATION	, "아이템 타임 업(사용 안함)");
		AddText (TextType.BOOSTER_BOSS_DOUBLE_ATTACK, "미사일 업그레이드(사용 안함)");
		AddText (TextType.BOOSTER_COMBO_DURATION	, "콤보 타임 업(사용 안함)");
		AddText (TextType.BOOSTER_START_RUSH		, "스타트 대쉬(사용 안함)");
		// ACTION_GET is a single short Thai verb. The loading text ends with three ASCII periods,
		// not a single ellipsis character.
		AddText (TextType.ACTION_GET 				, "รับ");
		AddText (TextType.ACTION_LOADING            , "กำลังโหลด...");
		
		// Guest-mode texts. The \n in the first entry breaks it into two display lines. The last
		// three each state one thing a guest cannot do until logged in.
		AddText (TextType.LINE_GUEST_MESSAGE           		 	, "อย่าลืมล็อกอินเล่นผ่าน LINE นะ!\nจะได้สนุกไปพร้อมๆ กับเพื่อนได้ไงล่ะ");
		AddText (TextType.LINE_GUEST_CANNOT_ASK_HEART  		 	, "จะสามารถอ้อนขอหัวใจจากเพื่อนได้ หากล็อกอินเล่นผ่าน LINE");
		AddText (TextType.LINE_GUEST_CANNOT_SHOW_OFF   		 	, "จะสามารถอวดผลคะแนนให้เพื่อนรู้ได้ หากล็อกอินเล่นผ่าน LINE");
		AddText (TextType.LINE_GUEST_CANNOT_SHARE               , "สามารถแชร์ให้เพื่อนได้ เมื่อล็อกอินผ่าน LINE");
		// Push-notification bodies. They contain no \n, so each is one line unless the display
		// wraps it.
		AddText (TextType.PUSH_MESSAGE_HEART_FULL               , "หัวใจเต็มแล้วนะ! รีบตามหาแซลลี่กันเร็ว!");
		AddText (TextType.PUSH_MESSAGE_CHECK_PARTY            	, "เหลือเวลาอีกนิดเดียว ก่อนที่ปาร์ตี้ไทม์จะจบนะ! ต้องรีบแล้วล่ะ!");
		
		// General words. Several of them repeat word-for-word under other prefixes later in the
		// table, for example the mission and bonus labels.
		AddText (TextType.WORD_MISSION                          , "ภารกิจ");
		AddText (TextType.WORD_THEME_UNLOCK                     , "เงื่อนไขปลดล็อคเอพิโซดถัดไป");
		AddText (TextType.WORD_NEXT_MISSION                     , "다음 미션(사용 안함)");
		// WORD_LEVEL_BONUS, WORD_BONUS_SCORE and WORD_LEVEL_UP_BONUS are three separate strings.
		// WORD_BONUS_SCORE has the same text as UP_SCORE_BONUS.
		AddText (TextType.WORD_LEVEL_BONUS                      , "โบนัสเลเวล");
		AddText (TextType.WORD_BONUS_SCORE						, "โบนัสคะแนน");
		AddText (TextType.WORD_LEVEL_UP_BONUS            		, "โบนัสเลเวลอัพ");
		
		// Settings-screen labels for music, sound effects, notifications and messages.
		AddText (TextType.WORD_BGM                              , "เสียงประกอบ");
		AddText (TextType.WORD_SOUND_FX                         , "เสียงเอฟเฟกต์");
		AddText (TextType.WORD_PUSH_MESSAGE						, "การแจ้งเตือน");
		AddText (TextType.WORD_LINE_MESSAGE                     , "ข้อความ LINE");
		
		// WORD_RANKING has the same text as WORD_PLACE_PREFIX, LOBBY_WORD_RANK and
		// TH_WORD_RANKING. WORD_TROPHY matches LOBBY_WORD_TROPHY and TH_WORD_TROPHY.
		AddText (TextType.WORD_RANKING                          , "อันดับ");
		AddText (TextType.WORD_TROPHY                           , "ถ้วยรางวัล");
		
		AddText (TextType.WORD_RELEASE 							, "ยกเลิก");
		// WORD_BEST_SCORE uses the same wording as LOBBY_WORD_HIGHSCORE. LOBBY_WORD_BEST_SCORE and
		// TP_HIGHTEST_SCORE use a different word, so the table has two Thai terms for best score.
		AddText (TextType.WORD_BEST_SCORE						, "คะแนนสูงสุด");
		AddText (TextType.WORD_PAID                             , "ซื้อมา");
		AddText (TextType.WORD_FREE                             , "ได้ฟรี");
		AddText (TextType.WORD_PURCHASE_INFO                    , "ข้อมูลการซื้อ");
		// The leading space belongs to the stored value, so text placed directly after a count
		// reads with a gap. For example, 3 followed by this value gives "3 ถ้วย".
		AddText (TextType.WORD_EACH                             , " ถ้วย");
		AddText (TextType.WORD_LIMITED                          , "첫구매(사용안함)");
	    // The trailing space is part of the value, so whatever is appended directly after it is
	    // already separated by a space.
	    AddText (TextType.WORD_BONUS                            , "โบนัส ");
		AddText (TextType.WORD_LEFT                             , "เหลืออีก");
		// The day and minute entries each hold one {0} for the count. With 3, WORD_DAY formats to
		// "เหลืออีก 3 วัน". If these were passed to String.Format with no arguments, the {0} would
		// make it throw a FormatException.
		AddText (TextType.WORD_DAY                              , "เหลืออีก {0} วัน");
	    AddText (TextType.WORD_HOUR                             , "ชเหลืออีก {0} ชั่วโมง");
	    AddText (TextType.WORD_MIN                              , "เหลืออีก {0} นาที");
		AddText (TextType.WORD_PLACE_POSTFIX                    , "");
		AddText (TextType.WORD_CONTEST                          , "ผจญภัย");
		// Holds the same text as WORD_RANKING. Rank wording appears in this prefix entry rather
		// than after the number.
		AddText (TextType.WORD_PLACE_PREFIX                     , "อันดับ");
		AddText (TextType.WORD_MAX_LEVEL                        , "เลเวลสูงสุด");
		// Kept in Latin capitals, unlike the Thai "today" in MAIL_TIME_TEXT_TODAY.
		AddText (TextType.WORD_TODAY                          	, "TODAY");
		AddText (TextType.WORD_ERROR                            , "ข้อผิดพลาด");
		// A Latin level abbreviation ending in a period, with no trailing space, so any number
		// placed directly after it touches the period.
		AddText (TextType.WORD_LV                               , "LV.");
		AddText (TextType.WORD_NAME_CONY                        , "โคนี่");
		AddText (TextType.WORD_NAME_BROWN                       , "บราวน์");
		AddText (TextType.WORD_NAME_JESSICA                     , "เจสสิก้า");
		AddText (TextType.WORD_NAME_LEONARD                     , "ลีโอนาร์ด");
		// Theme names. The same Thai words appear inside brackets in the MUTutorialTextType lines
		// further down, for example the space theme in TUTORIAL_MU_TEXT_2302 through 2308.
		// Renaming a theme here does not change those tutorial lines.
		AddText (TextType.WORD_THEME_GARDEN                     , "สวน");
		AddText (TextType.WORD_THEME_SPACE                      , "อวกาศ");
		AddText (TextType.WORD_THEME_WESTERN                    , "เมืองตะวันตก");
		AddText (TextType.WORD_THEME_FOREST                     , "ป่า");
		
		AddText (TextType.WORD_CHALLENGE_GOAL                   , "จำนวนที่มี");
		
		// Uses the full-width tilde (U+FF5E), not ASCII '~'. RA_RESULT_TERMS writes its own ASCII
		// tilde inline and does not use this entry.
		AddText (TextType.SYMBOL_WAVE                           , "～");
		
		// Not-enough-currency prompts follow one pattern: a statement line, then \n, then the
		// question asking whether to open the matching shop. HEART_IS_NOT_ENOUGH_WANT_BUY and
		// KEY_IS_NOT_ENOUGH_WANT_BUY further down use the same shape.
		AddText (TextType.COIN_IS_NOT_ENOUGH_WANT_BUY    	   	, "คุณมีเหรียญไม่พอ\nต้องการไปที่ร้านค้าเหรียญหรือไม่?");
		AddText (TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY    	   	, "คุณมีทับทิมไม่พอ\nต้องการไปที่ร้านค้าทับทิมหรือไม่?");
	   	AddText (TextType.WILL_SAVE_CHANGE							, "변경 사항을 저장하시겠습니까?(사용안함)");
	    // Confirmation after sending a heart, as one line with no placeholders.
	    AddText (TextType.SENT_HEART_TO_FRIEND				       	, "ส่งหัวใจ และได้รับของรางวัลแล้ว!");
		// Two lines: an invite confirmation, then a note that the reward goes to the message box.
		AddText (TextType.SUCCESS_INVITE_FRIEND           	     	, "เชิญเพื่อนเรียบร้อย!\nของรางวัลจะถูกส่งไปที่กล่องข้อความ");
		AddText (TextType.HEART_IS_NOT_ENOUGH_WANT_BUY     		 	, "คุณมีหัวใจไม่พอ\nต้องการไปที่ร้านค้าหัวใจหรือไม่?");
		AddText (TextType.WILL_USE_CURRENT_CHARACTER           	   	, "현재 캐릭터를 선택하시겠습니까?(사용 안함)");
		// The {0} sits alone between two \n breaks, so whatever value is supplied gets a display
		// line to itself. The text then runs over four lines in total.
		AddText (TextType.SEND_HEART_WILL_GET_GIFT_POINT			, "หากส่งหัวใจให้\n{0}\nจะได้รับคะแนนของขวัญนะ\nต้องการส่งหัวใจหรือไม่?");
		// One {0} for a count embedded mid-sentence; with 5 it formats to
		// "คุณสามารถส่งหัวใจให้เพื่อนได้ 5 คนต่อวัน".
		AddText (TextType.SEND_HEART_ALREADY_MAX_TRY_TOMMORROW      , "คุณสามารถส่งหัวใจให้เพื่อนได้ {0} คนต่อวัน");
		AddText (TextType.NO_MORE_CHARACTER    					 	, "คุณสะสมตัวละครครบแล้ว\nอย่าลืมติดตามอัพเดทครั้งต่อไปนะ!");
		AddText (TextType.NO_MORE_TREASURE    						, "더 이상 트레져가 나오지 않아요.\n다음 업데이트 때 만나요.(사용안함)");
		// Shown when a locked episode is chosen; one line with no placeholders.
		AddText (TextType.THEME_IS_LOCKED    						, "เอพิโซดยังไม่ถูกปลดล็อค");
		AddText (TextType.KEY_IS_NOT_ENOUGH_WANT_BUY				, "มีกุญแจไม่พอ\n จะไปยังร้านขายกุญแจหรือไม่?");
		
		// ERROR_CHECK_NETWORK and ERROR_NETWORK_RETRY hold identical text. Editing one does not
		// change the other.
		AddText (TextType.ERROR_CHECK_NETWORK         		    	, "การเชื่อมต่อเครือข่ายไม่เสถียร\nกำลังลองเชื่อมต่ออีกครั้ง...");
		AddText (TextType.ERROR_NETWORK_RETRY   						, "การเชื่อมต่อเครือข่ายไม่เสถียร\nกำลังลองเชื่อมต่ออีกครั้ง...");
		// A single-line restart notice for resyncing data.
		AddText (TextType.ERROR_RESTART_FOR_SYNC_GAMEINFO				, "จะรีสตาร์ทเพื่อเชื่อมต่อข้อมูลอีกครั้ง");
		AddText (TextType.ERROR_SEND_HEART_FAIL      	    			, "ส่งหัวใจไม่สำเร็จ ลองใหม่อีกครั้งนะ");
		// ERROR_REQEUST_HEART_FAIL and ERROR_REQEUST_HELP_PARTY_TIME are identical.
		// ERROR_INVITE_FRIEND has the same words plus a trailing space. ERROR_SHOW_OFF_RANK_UP
		// words its second line slightly differently and also ends in a space.
		AddText (TextType.ERROR_REQEUST_HEART_FAIL          	 		, "ส่งข้อความไม่สำเร็จ\nกรุณาลองใหม่อีกครั้ง");
		AddText (TextType.ERROR_REQEUST_HELP_PARTY_TIME         	   	, "ส่งข้อความไม่สำเร็จ\nกรุณาลองใหม่อีกครั้ง");
		AddText (TextType.ERROR_SHOW_OFF_RANK_UP    					, "ส่งข้อความไม่สำเร็จ\nกรุณาลองอีกครั้ง " );
		AddText (TextType.ERROR_INVITE_FRIEND    						, "ส่งข้อความไม่สำเร็จ\nกรุณาลองใหม่อีกครั้ง " );
		// These two errors and the three verification errors after them all begin with the same
		// first line, then use \n before the reason.
		AddText (TextType.ERROR_NETWORK_RETRY_OVER_COUNT    			, "กลับไปยังหน้าจอหลัก\nเนื่องจากเกินจำนวนครั้งที่สามารถเล่นซ้ำได้");
	   	AddText (TextType.ERROR_LONGTIME_NO_ACTION    					, "กลับไปยังหน้าจอหลัก\nเนื่องจากเกินเวลาที่กำหนด");
		// ERROR_VERIFY_FAIL, ERROR_SERVER_VALIDATE_SESSION_TOKEN_FAIL and
		// ERROR_SERVER_VALIDATE_VERIFY_TOKEN have identical text, so users see the same message
		// for all three.
		AddText (TextType.ERROR_VERIFY_FAIL    							, "กลับไปยังหน้าจอหลัก\nเนื่องจากการยืนยันล้มเหลว");
		AddText (TextType.ERROR_LINE_LOGIN_FAIL    						, "ล็อกอินล้มเหลว");
		// Two-line notice for an event that has ended.
		AddText (TextType.ERROR_EVENT_TIME_OUT     						, "เป็นอีเว้นท์ที่จบลงแล้ว\nกลับไปยังหน้าจอเริ่มต้นอีกครั้ง");
		AddText (TextType.ERROR_SERVER_VALIDATE_SESSION_TOKEN_FAIL      , "กลับไปยังหน้าจอหลัก\nเนื่องจากการยืนยันล้มเหลว");
		AddText (TextType.ERROR_SERVER_VALIDATE_VERIFY_TOKEN			, "กลับไปยังหน้าจอหลัก\nเนื่องจากการยืนยันล้มเหลว");
		// The first two purchase errors end with a trailing space and the third does not. Each is
		// a single line.
		AddText (TextType.ERROR_PURCHASE_LAN_FAIL						, "อยู่ในสถานะที่ไม่สามารถซื้อไอเท็มได้ ");
		AddText (TextType.ERROR_PURCHASE_RESERVE_FAIL					, "ไม่สามารถซื้อไอเท็มได้ ");
		AddText (TextType.ERROR_PURCHASE_LINE_SDK_FAIL					, "การซื้อไอเท็มล้มเหลว");

		// General prompts. The sharing and messaging texts put the gift-point reward on a second
		// line after \n.
		AddText (TextType.MSG_CAN_USE_NEXT_TIME							, "จะปลดล็อคได้ หากทำเงื่อนไขสำเร็จ");
		AddText (TextType.MSG_NOT_OPENED_CONTENTS						, "เนื้อหายังไม่ถูกปลดล็อค");
		AddText (TextType.MSG_SHARE_TO_TIMELINE            				, "แชร์ผ่านไทม์ไลน์\nจะได้รับคะแนนของขวัญ");
		AddText (TextType.MSG_SEND_LINE_MSG_TO_FRIEND    				, "ส่งข้อความ LINE ให้เพื่อน\nจะได้รับคะแนนของขวัญ");
		// Explains where friend names come from; the \n breaks the sentence in the middle.
		AddText (TextType.MSG_LINE_FRIEND_NAME_IS_PROFILE_NAME    		, "ชื่อของเพื่อนจะแสดงขึ้นเช่นเดียวกับ\nชื่อที่ตั้งค่าไว้ที่โปรไฟล์ของ LINE");
		// Review and quit prompts. The \n places the question part on its own line.
		AddText (TextType.MSG_WRITE_MARKET_REVIEW						, "เขียนรีวิวเกม LINE RUSH ! ให้หน่อยสิ?\nจะเขียนรีวิวไหม?");
		AddText (TextType.MSG_QUIT_GAME     							, "ต้องการออกจากเกม\nLINE RUSH หรือไม่?");
		
		// Progress texts for the main loading screen. Only two of them end with three ASCII
		// periods: MAIN_PROGRESS_MSG_GET_USER_INFO and the ACTION_LOADING entry above.
		AddText (TextType.MAIN_PROGRESS_MSG_LOGIN_TO_LINE          		, "กำลังล็อกอินผ่าน LINE");
		AddText (TextType.MAIN_PROGRESS_MSG_LOGIN_TO_SERVER         	, "กำลังเชื่อมต่อเซิร์ฟเวอร์");
		AddText (TextType.MAIN_PROGRESS_MSG_GET_USER_INFO        		, "กำลังดาวน์โหลดข้อมูลผู้เล่นจากเซิร์ฟเวอร์...");
		AddText (TextType.MAIN_PROGRESS_MSG_LOADING_RESOURCE     		, "กำลังดาวน์โหลดข้อมูลสำคัญภายในเกม");
		AddText (TextType.MAIN_PROGRESS_MSG_LOADING_TUTORIAL			, "เริ่มโหมดสอนการเล่น");
		// Asset-bundle progress messages, each a short single line with no placeholders.
		AddText (TextType.MAIN_PROGRESS_ASSETBUNDLE_LIST_LOADING		, "กำลังเรียกรายการ");
		AddText (TextType.MAIN_PROGRESS_ASSETBUNDLE_LIST_CHECKING		, "กำลังตรวจสอบรายการ");
		AddText (TextType.MAIN_PROGRESS_ASSETBUNDLE_PATCH_DOWN			, "กำลังดาวน์โหลดข้อมูลเพิ่ม");
		AddText (TextType.MAIN_PROGRESS_ASSETBUNDLE_PATCH_LOAD			, "กำลังเรียกข้อมูล");
		AddText (TextType.MAIN_PROGRESS_ASSETBUNDLE_FINISH				, "ดาวน์โหลดเสร็จสิ้นแล้ว");
		AddText (TextType.MAIN_PROGRESS_ASSETBUNDLE_ERROR				, "เกิดข้อผิดพลาดในการดาวน์โหลด");
		
		// Lobby messages. Most are two lines split by \n; none of these take placeholders except
		// LOBBY_MSG_CONTENT_CAN_USE_AT_LEVEL.
		AddText (TextType.LOBBY_MSG_MAX_LEVEL_REWARD					, "รางวัลเลเวลสูงสุด");
		AddText (TextType.LOBBY_MSG_BADGE_GRADE_UP_REWARD				, "ยินดีด้วย!\nระดับของ Badge ได้เพิ่มขึ้นแล้ว");
		AddText (TextType.LOBBY_MSG_BADGE_NO_EFFECT						, "กรุณาอัพเกรดเหรียญตราถ้วยรางวัลที่สะสมได้\nรับโบนัสเพิ่มตามระดับของเหรียญตราที่มี");
		AddText (TextType.LOBBY_MSG_BADGE_GET_REWARD					, "ได้รับโบนัสเหรียญตราแล้ว!\nอย่าลืมไปกดรับที่กล่องข้อความนะ");
		AddText (TextType.LOBBY_MSG_GET_2_CHARACTER						, "리틀 레너드와 빨간 장화 제시카를 획득 했습니다.(사용안함)");
		AddText (TextType.LOBBY_MSG_TUTORIAL_REWARD						, "튜토리얼 보상으로\n코인을 획득 했습니다.(사용안함)");
		// {0} stands for the level number; with 10 it formats to "จะเปิดเมื่อถึงเลเวล 10".
		AddText (TextType.LOBBY_MSG_CONTENT_CAN_USE_AT_LEVEL			, "จะเปิดเมื่อถึงเลเวล {0}");
		// Two lines; the second states a literal quantity of 1 written into the text, not a
		// placeholder.
		AddText (TextType.LOBBY_MSG_GET_BONUS_BOOSTER_START_DASH		, "ไอเท็มสตาร์ทแดชได้ถูกปลดล็อคแล้ว\nได้รับไอเท็มสตาร์ทแดช 1 ชิ้นแล้ว");
		AddText (TextType.LOBBY_MSG_OPEN_BOOSTERS						, "ปลดล็อคการอัพเกรดมิสไซล์, การเพิ่มเวลาแสดงผลไอเท็ม และไอเท็มโบนัส HP");
		AddText (TextType.LOBBY_MSG_GET_BONUS_END_BEGINNER				, "โบนัสผู้เล่นมือใหม่สิ้นสุดลงแล้ว ได้รับไอเท็มเริ่มต้นเป็นของรางวัลแล้ว");
		// Same text as INGAME_WORD_TROPHY_LOCK.
		AddText (TextType.LOBBY_MSG_TROPHY_MISSION_LOCKED				, "ภารกิจเอพิโซดถูกล็อคอยู่");
		// The first line states the condition and the second, after \n, asks whether to close the
		// window.
		AddText (TextType.LOBBY_MSG_MISSION_CLOSE_WITHOUT_GET			, "หากเคลียร์ภารกิจแล้วไม่รับของรางวัล จะไม่สามารถเข้าไปแชลเลนจ์ในภารกิจใหม่ได้\nต้องการปิดหน้าต่างนี้หรือไม่?");
		
		// Lobby profile labels. LOBBY_WORD_GIFT_POINT has the same text as ITEM_TYPE_GIFT_POINT,
		// PT_CONTENT_RESULT_GIFTPOINT and INGAME_WORD_GIFT_POINT.
		AddText (TextType.LOBBY_WORD_RANK								, "อันดับ");
		AddText (TextType.LOBBY_WORD_BEST_SCORE							, "สถิติสูงสุด");
		AddText (TextType.LOBBY_WORD_BADGE								, "เหรียญตรา");
		AddText (TextType.LOBBY_WORD_TROPHY								, "ถ้วยรางวัล");
		AddText (TextType.LOBBY_WORD_HIGHSCORE							, "คะแนนสูงสุด");
		AddText (TextType.LOBBY_WORD_HIGHSCORE_CHEERY					, "เชอร์รี่ที่สะสมได้");
		AddText (TextType.LOBBY_WORD_HIGHSCORE_DISTANCE					, "ระยะทาง");
		AddText (TextType.LOBBY_WORD_USE_CHARACTER						, "ตัวละครที่ได้คะแนนสูงสุด");
		AddText (TextType.LOBBY_WORD_GIFT_POINT							, "คะแนนของขวัญ");
		AddText (TextType.LOBBY_WORD_BADGE_LIST							, "อันดับเหรียญตรา");
		AddText (TextType.LOBBY_PROFILE_INFO_TITLE						, "เกี่ยวกับข้อมูลของฉัน");
		// Four lines; the last, in parentheses, explains how the badge rank rises. The literal 1
		// is the daily reward count as written in the text.
		AddText (TextType.LOBBY_PROFILE_INFO_DESC_BADGE					, "มารับของรางวัลเหรียญตราทุกวันกันเถอะ!\nจะได้รับของรางวัลวันละ 1 ครั้ง\nตามอันดับเหรียญตราที่ได้\n(อันดับเหรียญตราจะเพิ่มขึ้นได้เพียงสะสมถ้วยรางวัล)");
		// Four lines; the parenthetical explanation itself spans two display lines.
		AddText (TextType.LOBBY_PROFILE_INFO_DESC_TROPHY					, "ลองมาสะสมถ้วยรางวัล\nเพื่อเปิดเอพิโซดกับสเตจกันเถอะ\n(จะได้รับถ้วยรางวัลเมื่อเคลียร์ภารกิจเอพิโซด\nกับสเตจสำเร็จ)");
		AddText (TextType.LOBBY_PROFILE_INFO_DESC_GIFTPOINT				, "มาสะสมคะแนนของขวัญ\nเพื่อรับของรางวัลกันเถอะ\n(จะได้รับคะแนนของขวัญเมื่อส่งหัวใจให้เพื่อน\nหรือช่วยเหลือปาร์ตี้ของเพื่อน)");
		// The bracketed marker starting with "![" is stored literally and nothing here replaces
		// it. The same marker appears in QU_DAILY_RESET_TIME, SHOP_KEY_GUIDE and
		// PT_MSG_RESET_TICKET_AT_TIME, so changing it means editing all four strings.
		AddText (TextType.LOBBY_PROFILE_INFO_GUIDE_BADGE				, "แจกรางวัลทุกวันเวลา ![11:00 JP]น.");
		
		AddText (TextType.GET_POSSIBLE_SPACE							, "สถานที่รับ");
		AddText (TextType.GET_SAME_CHARACTER_GUIDE						, "");
		// Labels for where an item can be obtained.
		AddText (TextType.GET_MSG_SAME_EPISODE							, "เอพิโซดปัจจุบัน");
		// {0} is inserted into a question about moving to an episode. If the value is an episode
		// name, it reads directly after the Thai word for episode.
		AddText (TextType.GET_MSG_MOVE_TO_EPISODE						, "ไปยังเอพิโซด {0} หรือไม่?");
		
		// Upgrade-screen texts. UP_MSG_COMMING_SOON is plain Latin text.
		AddText (TextType.UP_MSG_UPGRADE								, "ทำการอัพเกรดเพื่อเพิ่มค่าพลังกันเถอะ");
		AddText (TextType.UP_MSG_COMMING_SOON							, "COMING SOON");
		AddText (TextType.UP_SCORE_BONUS								, "โบนัสคะแนน");
		AddText (TextType.UP_CHERRY_BONUS								, "โบนัสเชอร์รี่");
		// The gap before HP is a full-width ideographic space (U+3000), not an ASCII space, so
		// this label is wider than UP_SCORE_BONUS and UP_CHERRY_BONUS.
		AddText (TextType.UP_HP_BONUS									, "โบนัส　HP");
		
		// Ranking guides. RA_TROPHY_RANKING_GUIDE has the same text as FR_MSG_FRIENDS_GUIDE.
		AddText (TextType.RA_REFRESH_TIME								, "ไปทำลายสถิติคะแนนสูงสุดแข่งกับเพื่อนกันเถอะ!");
		AddText (TextType.RA_TROPHY_RANKING_GUIDE						, "ไปสะสมถ้วยรางวัลเพื่อแข่งกับเพื่อนกันเถอะ!");
		// The friend count 5 is written into the text as a literal. If the requirement changes
		// elsewhere, this string keeps showing 5.
		AddText (TextType.RA_NEED_FRIEND								, "ได้รางวัลประจำสัปดาห์ ถ้ามีเพื่อนเกิน 5 คนขึ้นไป!");
		// The 200 shown here is literal text, not a placeholder.
		AddText (TextType.RA_SHOW_200									, "จะแสดงอันดับเพื่อนสูงสุด 200 อันดับ");
		
		// RA_REWARD_TITLE, RA_RESULT_REWARD_TITLE and EV_WEEKLY_RANKING_GUIDE all hold the same
		// text.
		AddText (TextType.RA_REWARD_TITLE								, "รางวัลการจัดอันดับประจำสัปดาห์");
		AddText (TextType.RA_REWARD_GUIDE								, "มารับรางวัลด้วยผลคะแนนประจำสัปดาห์กันเถอะ!");
		AddText (TextType.RA_REWARD_PARTICIPANT							, "รางวัลเข้าร่วม");
		// The rank range is literal text with spaces around the hyphen. RA_REWARD_4TH and
		// RA_REWARD_5TH spell out single ranks the same way.
		AddText (TextType.RA_REWARD_6_TO_10								, "อันดับ 6 - 10");
		// One {0} followed by a trailing space. Whatever is substituted is the only variable part
		// of the message.
		AddText (TextType.RA_REWARD_LEFT_GUIDE							, "เหลือเวลารับของรางวัลอีก {0} ");
		AddText (TextType.RA_REWARD_UPDATING							, "กำลังอัพเดท");
		AddText (TextType.RA_REWARD_4TH									, "อันดับ 4");
		AddText (TextType.RA_REWARD_5TH									, "อันดับ 5");
		
		AddText (TextType.RA_RESULT_FINAL_RECORD                        , "อันดับสุดท้าย");
		// Two placeholders joined by an ASCII tilde with spaces. Formatted with "A" and "B", it
		// gives "ระยะเวลา: A ~ B".
		AddText (TextType.RA_RESULT_TERMS                               , "ระยะเวลา: {0} ~ {1}");
		AddText (TextType.RA_RESULT_REWARD_TITLE                        , "รางวัลการจัดอันดับประจำสัปดาห์");
		// Points the user to the message box; one line with no placeholders.
		AddText (TextType.RA_RESULT_REWARD_GUIDE                        , "สามารถรับของรางวัลได้ที่กล่องข้อความ");
		
		// TP_MY_TROPHY and the following labels are trophy-screen headers. TP_HIGHTEST_SCORE has
		// the same text as LOBBY_WORD_BEST_SCORE.
		AddText (TextType.TP_MY_TROPHY									, "ถ้วยรางวัลของฉัน");
		AddText (TextType.TP_HIGHTEST_SCORE								, "สถิติสูงสุด");
		AddText (TextType.TP_HIGHEST_EPISODE_SCORE						, "คะแนนเอพิโซดสูงสุด");
		// Same text as INGAME_WORD_EPISODE_MSSION_TITLE.
		AddText (TextType.TP_EPISODE_MISSION							, "ภารกิจเอพิโซด");
		// Two placeholders separated by a slash, with two spaces after the colon. Formatted with 3
		// and 5, it gives "เคลียร์ :  3/5".
		AddText (TextType.TP_EPISODE_STATE								, "เคลียร์ :  {0}/{1}");
		// Same text as INGAME_WORD_EPISODE_MSSION_ALLCLEAR.
		AddText (TextType.TP_CLEAR_ALL_EPISODE							, "เคลียร์ภารกิจในทุกเอพิโซดสำเร็จแล้ว!");
		// {0} takes the total count and sits at the end with no unit word.
		AddText (TextType.TP_HAVING										, "จำนวนรวมที่มี {0}");
		AddText (TextType.TP_REWARD_GUIDE								, "ได้รับถ้วยรางวัลแล้ว!");
		// {0} is followed by a trailing space and nothing else.
		AddText (TextType.TP_REWARD_NEXT_GOAL							, "วิ่งเพื่อเปิดเอพิโซด: {0} ");
		// The unit word follows {0} with no space. With 4 it gives "ถ้วยรางวัลที่เหลือ: 4ถ้วย".
		AddText (TextType.TP_REWARD_TROPHY_LEFT							, "ถ้วยรางวัลที่เหลือ: {0}ถ้วย");
		
		// Warning that sold items cannot be recovered, shown before a sale.
		AddText (TextType.TR_SALE_GUIDE									, "จะไม่สามารถนำไอเท็มที่ขายไปแล้วคืนกลับมาได้");
		// Ends with a colon and a space, so appending a count such as 12 gives "จำนวนที่มี: 12"
		// without extra spacing.
		AddText (TextType.TR_POSSESION									, "จำนวนที่มี: ");
		// Same text as ITEM_TYPE_COIN and INGAME_WORD_COLLECTED.
		AddText (TextType.TR_OBTAIN_COIN								, "เหรียญ");
		AddText (TextType.TR_COMPLETE_SALE								, "ขายแล้ว");
		
		// Theme-screen texts. TH_MSG_LOCKED_USER_EFFECT takes {0} after the Thai words for player
		// level.
		AddText (TextType.TH_MSG_OPEN_THEME								, "เอพิโซดใหม่เปิดออกแล้ว!");
		AddText (TextType.TH_MSG_LOCKED_USER_EFFECT						, "เลเวลผู้เล่น {0}");
		AddText (TextType.TH_MSG_SELECT_BOOSTER							, "กรุณาเลือกไอเท็ม");
		// Same text as ST_CHAPTER_LIST_NEED_TROPHY. {0} is the required amount; with 3 it gives
		// "ต้องการ 3 ชิ้น".
		AddText (TextType.TH_MSG_NEED_TROPHY							, "ต้องการ {0} ชิ้น");
		AddText (TextType.TH_WORD_RANKING								, "อันดับ");
		AddText (TextType.TH_WORD_TROPHY								, "ถ้วยรางวัล");
		// Heading for the obtainable materials list.
		AddText (TextType.TH_SELECT_POSSIBLE_TREASURE					, "วัตถุดิบที่จะได้รับ");
		AddText (TextType.TH_SELECT_POSSIBLE_CHARACTER					, "획득 가능한 캐릭터(사용안함)");
		// One {0} for the trophy count mid-sentence; with 10 it reads "หากสะสมถ้วยรางวัลได้ 10
		// ชิ้น เอพิโซดจะถูกปลดล็อค".
		AddText (TextType.TH_SELECT_UNLOCK_CONDITION					, "หากสะสมถ้วยรางวัลได้ {0} ชิ้น เอพิโซดจะถูกปลดล็อค");
		// {0} follows the Thai word on the second line with no space. Whatever is substituted
		// attaches directly to it.
		AddText (TextType.TH_SELECT_OBTAIN_DESC							, "สามารถรับรางวัลข้างบนได้จากแคปซูล\nที่ได้จาก{0}");
		
		// Character-screen labels. CH_HP is the Latin abbreviation alone, matching how HP appears
		// in the other strings.
		AddText (TextType.CH_POWER										, "พลัง");
		AddText (TextType.CH_SCORE										, "คะแนน");
		AddText (TextType.CH_HP											, "HP");
		AddText (TextType.CH_SKILL										, "สกิล");
		AddText (TextType.CH_ABILITY									, "ความสามารถ");
		AddText (TextType.CH_MORE										, "ดูเพิ่ม");
		// CH_MAX_GRADE and the skill labels use the same Thai word for skill, which differs from
		// the word used in CH_SKILL.
		AddText (TextType.CH_MAX_GRADE									, "ทักษะสูงสุด");
		AddText (TextType.CH_MAIN_SKILL									, "ทักษะหลัก");
		AddText (TextType.CH_ADD_SKILL									, "ทักษะเสริม");
		// Two lines; no placeholders.
		AddText (TextType.CH_LEVEL_UP_DESC								, "เพิ่มความแข็งแกร่งของตัวละคร\nด้วยการเพิ่มเลเวลกันเถอะ");
		AddText (TextType.CH_LEVEL_UP_NEW_SKILL_UNLOCK					, "สามารถใช้ทักษะใหม่ได้แล้ว");
		AddText (TextType.CH_LEVEL_UP_MATERIAL							, "วัตถุดิบสำหรับเพิ่มเลเวล");
		// The <color=#f14c13> tag wraps only {0}, so where Unity rich text is enabled only the
		// substituted number is coloured. With 15, the stored result is "...เลเวล
		// <color=#f14c13>15</color>". If rich text is off, the tags show as literal characters.
		AddText (TextType.CH_LEVEL_UP_UNLOCK_NEW_SKILL_AT_LEVEL			, "จะใช้ทักษะใหม่ได้เมื่อเลเวล <color=#f14c13>{0}</color>");
		// Two lines: the shortage first, then the question after \n.
		AddText (TextType.CH_NOT_ENOUGH_LEVEL_UP_MATERIAL				, "วัตถุดิบสำหรับเพิ่มเลเวลไม่เพียงพอ\nจะออกไปหาวัตถุดิบหรือไม่?");
		// Single line about a free trial use of a character, with the literal count 1.
		AddText (TextType.CH_INFO_FREE_CHANCE_GUIDE						, "ใช้ตัวละครลองเล่นได้ 1 ครั้งในช่วงอีเว้นท์");
		// Three lines of help text, with no placeholders.
		AddText (TextType.CH_HELP_DESC_STAR								, "สะสมตัวละครตัวเดียวกันเพื่อใช้เพิ่มเลเวลทักษะกันเถอะ!\nเลเวลทักษะและค่าความสามารถจะเพิ่มขึ้น\nไปตามจำนวนดาวที่เพิ่มขึ้น");
		// Four lines. Each \n is placed by hand, so reflowing the text means moving the breaks.
		AddText (TextType.CH_HELP_DESC_LEVEL							, "ลองสะสมวัตถุดิบและเหรียญเพื่อเอามาใช้เพิ่มเลเวลของตัวละครดูสิ\nเมื่อเลเวลเพิ่มขึ้นค่าความสามารถก็จะเพิ่มขึ้นไปด้วย\nและเมื่อเลเวลถึงที่กำหนดก็จะได้รับทักษะใหม่ๆ\nเพิ่มด้วยนะ");
		// The help entries for HP, power and score describe each stat in plain text; power and
		// score split over lines with \n.
		AddText (TextType.CH_HELP_DESC_HP								, "นี่คือ HP ยิ่งมี HP มากเท่าไหร่ก็ยิ่งวิ่งได้นานเท่านั้น");
		AddText (TextType.CH_HELP_DESC_POWER							, "นี่คือพลัง ยิ่งมีพลังมากเท่าไหร่ก็ยิ่งทำความเสียหาย\nให้แซลลี่ได้มากเท่านั้น และยังช่วยลดความเสียหาย\nเมื่อชนกับสิ่งกีดขวางได้ด้วย");
		AddText (TextType.CH_HELP_DESC_SCORE							, "นี่คืออัตราคะแนน ยิ่งมีค่าสูงขึ้นเท่าไหร่\nคะแนนสถิติจะยิ่งสูงขึ้นเท่านั้น");
		// Same colour tag and layout as CH_LEVEL_UP_UNLOCK_NEW_SKILL_AT_LEVEL, but with different
		// leading words.
		AddText (TextType.CH_UNLOCK_SKILL_AT_LEVEL						, "จะใช้ทักษะได้เมื่อเลเวล <color=#f14c13>{0}</color>");
		// CH_REACH_MAX_STAR and CH_REACH_MAX_LEVEL are separate labels. CH_REACH_MAX_LEVEL has the
		// same text as WORD_MAX_LEVEL.
		AddText (TextType.CH_REACH_MAX_STAR								, "ทักษะเลเวลสูงสุด");
		AddText (TextType.CH_REACH_MAX_LEVEL							, "เลเวลสูงสุด");
		// {0} goes between the word for skill and the rest of the sentence.
		AddText (TextType.CH_SKILL_OPENED								, "ทักษะ {0} ได้ถูกเพิ่มเข้ามาแล้ว");
		AddText (TextType.CH_SKILL_ALL_OPENED							, "สามารถใช้ทักษะทั้งหมดได้แล้ว");
		// Four display lines. The literal 0 in the third line is part of the wording, not a
		// placeholder.
		AddText (TextType.CH_MSG_OPEN_RELAY_SLOT						, "หากปลดล็อคสล็อตแล้วจะสามารถติดตั้ง\nตัวละครวิ่งผลัด ซึ่งจะทำให้สามารถวิ่งต่อได้\nแม้ว่าพลังของตัวละครที่วิ่งก่อนหน้าจะเป็น 0 \nต้องการที่จะซื้อสล็อตวิ่งผลัดหรือไม่?");
		AddText (TextType.CH_AFTER_OPEN_FIRST_SLOT						, "โปรดซื้อสล็อตแรกก่อน");
		// CH_MSG_SECOND_RELAY_UNLOCK_CONDITION and CH_MSG_FIRST_RELAY_UNLOCK_CONDITION hold
		// identical text, each with one {0} for a level.
		AddText (TextType.CH_MSG_SECOND_RELAY_UNLOCK_CONDITION			, "จะถูกปลดล็อคในเลเวล {0}");
		// Relay-slot setup messages, each a single line.
		AddText (TextType.CH_SET_SELECT_SLOT							, "กรุณาเลือกสล็อตที่ต้องการติดตั้ง");
		AddText (TextType.CH_SET_DONE									, "ติดตั้งแล้ว");
		AddText (TextType.CH_SET_CANNOT_EQUIPPED_THE_SLOT				, "ไม่สามารถติดตั้งที่สล็อตได้");
		AddText (TextType.CH_MSG_OPEN_SLOT_AT_READY_POP					, "สามารถปลดสล็อตในหน้าจอเตรียมตัวได้");
		AddText (TextType.CH_MSG_FIRST_RELAY_UNLOCK_CONDITION			, "จะถูกปลดล็อคในเลเวล {0}");
		
		// Collection-screen titles. CM_TITLE_CHARACTER and CM_TITLE_TREASURE match
		// PT_CONTENT_REWARD_CHARACTER and PT_CONTENT_REWARD_TREASURE.
		AddText (TextType.CM_TITLE_CHARACTER							, "ตัวละคร");
		AddText (TextType.CM_TITLE_CHARACTER_CHANGE						, "เปลี่ยนตัวละคร");
		AddText (TextType.CM_TITLE_TREASURE								, "วัตถุดิบ");
		AddText (TextType.CM_MSG_CHARACER_SELECT_POP					, "กรุณาเลือกตัวละคร");
		AddText (TextType.CM_MSG_TREASURE_SELL_POP						, "สามารถขายวัตถุดิบที่ได้รับมาได้");
		AddText (TextType.CM_MSG_NOTHING_TREASURE						, "ไม่มีวัตถุดิบในครอบครอง");
		AddText (TextType.CM_MSG_NO_SCORE								, "ไม่มีสถิติ");
		// The \n follows a space. The 50% is literal text; since there is no placeholder, the
		// percent sign is ordinary text under composite formatting.
		AddText (TextType.CM_MSG_TUTORIAL_RELAY_GUIDE					, "เมื่อตัวละครหลักไม่สามารถวิ่งต่อได้ \nตัวละครวิ่งผลัดจะรับไม้มาวิ่งต่อได้โดยจะมี HP 50%");
		
		// Gacha guide text, one line with Latin "Gacha" embedded.
		AddText (TextType.GA_MSG_CHARACTER_GUIDE						, "ลองมารับตัวละครตัวใหม่และวัตถุดิบด้วย Gacha ดูนะ");
		AddText (TextType.GA_MSG_TREASURE_GUIDE							, "가차를 통해 새로운 보물을 획득하세요.\n최고 레벨에 도달한 트레져는 가차에서 나오지 않아요.(사용 않함)");
		// Results after drawing; short single lines.
		AddText (TextType.GA_MSG_GET_NEW_CHARACTER						, "ได้รับตัวละครใหม่แล้ว!");
		AddText (TextType.GA_MSG_GET_NORMAL_GACHA_TICKET				, "ได้รับตั๋ว Normal Gacha แล้ว");
		// Ticket-based gacha prompts, each two lines: the ticket use, then the gacha kind.
		AddText (TextType.GA_MSG_WANT_NORMAL_GACHA						, "จะใช้ตั๋ว Gacha\nเพื่อสุ่ม Normal Gacha หรือไม่?");
		AddText (TextType.GA_MSG_WANT_PREMIUM_GACHA						, "จะใช้ตั๋ว Gacha\nเพื่อสุ่ม Premium Gacha หรือไม่?");
		AddText (TextType.GA_MSG_WANT_MATERIAL_GACHA					, "จะใช้ตั๋ว Gacha\nเพื่อสุ่ม Gacha วัตถุดิบหรือไม่?");
		// Currency-based prompts with one {0} for the cost. With 300, the first line becomes
		// "จะใช้เหรียญ 300 เหรียญ".
		AddText (TextType.GA_MSG_WANT_NORMAL_GACHA_BY_COIN				, "จะใช้เหรียญ {0} เหรียญ\nเพื่อสุ่ม Normal Gacha หรือไม่?");
		AddText (TextType.GA_MSG_WANT_PREMIUM_GACHA_BY_RUBY				, "จะใช้ทับทิม {0} ชิ้น\nเพื่อสุ่ม Premium Gacha หรือไม่?");
		AddText (TextType.GA_MSG_WANT_MATERIAL_GACHA_BY_RUBY			, "จะใช้ทับทิม {0} ชิ้น\nเพื่อสุ่ม Gacha วัตถุดิบหรือไม่?");
		// GA_TYPE_NORMAL_GACHA, GA_TYPE_PREMIUM_GACHA and GA_TYPE_MATERIAL_GACHA match
		// GA_LIST_NORMAL_GACHA, GA_LIST_PREMIUM_GACHA and GA_LIST_MATERIAL_GACHA exactly.
		AddText (TextType.GA_TYPE_NORMAL_GACHA							, "Normal Gacha");
		AddText (TextType.GA_TYPE_PREMIUM_GACHA							, "Premium Gacha");
		AddText (TextType.GA_TYPE_MATERIAL_GACHA						, "Gacha วัตถุดิบ");
		// Gacha result labels; no placeholders.
		AddText (TextType.GA_RESULT_SKILL_LEVEL							, "เลเวลทักษะเพิ่มแล้ว!");
		AddText (TextType.GA_RESULT_ALL_CAPACITY						, "ค่าความสามารถทั้งหมด");
		AddText (TextType.GA_RESULT_MATERIAL_DESC						, "ได้รับวัตถุดิบตัวละครแล้ว!");
		// Three lines, each starting with "- ", so the list markers are part of the text.
		AddText (TextType.GA_LIST_GUIDE									, "- สามารถรับตัวละคร 1 ตัวแบบสุ่ม\n- อาจมีบางกรณีที่จะได้ตัวละครซ้ำจาก Gacha\n- หากได้รับตัวละครเดียวกันมา เลเวลของทักษะจะสูงขึ้น");
		// GA_LIST_TITLE keeps the gacha word in Latin capitals.
		AddText (TextType.GA_LIST_TITLE									, "ข้อมูล GACHA");
		AddText (TextType.GA_LIST_HAVING								, "มีแล้ว");
		AddText (TextType.GA_LIST_NORMAL_GACHA							, "Normal Gacha");
		AddText (TextType.GA_LIST_PREMIUM_GACHA							, "Premium Gacha");
		AddText (TextType.GA_LIST_MATERIAL_GACHA						, "Gacha วัตถุดิบ");
		
		// Same text as RA_TROPHY_RANKING_GUIDE.
		AddText (TextType.FR_MSG_FRIENDS_GUIDE							, "ไปสะสมถ้วยรางวัลเพื่อแข่งกับเพื่อนกันเถอะ!");
		AddText (TextType.FR_MSG_INVITE_GUIDE							, "เชิญเพื่อนเพื่อรับของรางวัลการเชิญกันเถอะ!");
		// {0} follows a colon and a space; with 5 it reads "ของรางวัลที่ได้รับ: 5".
		AddText (TextType.FR_MSG_GIFTPOP_AMOUNT							, "ของรางวัลที่ได้รับ: {0}");
		AddText (TextType.FR_MSG_GIFTPOP_GUIDE							, "คุณสามารถใช้คะแนนของขวัญแลกของรางวัลได้");
		// Two lines; the break falls in the middle of the sentence.
		AddText (TextType.FR_MSG_NO_GIFT								, "คุณไม่ได้รับของขวัญจากเพื่อน ไปเชิญ\nหรือรับส่งหัวใจ กับเพื่อนเพื่อรับคะแนนของขวัญกันเถอะ!");
		AddText (TextType.FR_MSG_OPEN_GIFT								, "คุณได้รับของขวัญแล้ว!\nลองเปิดดูสิ!");
		AddText (TextType.FR_MSG_RECEIVE_GIFT							, "ลองเปิดของขวัญอีกชิ้นดูสิ!");
		AddText (TextType.FR_MSG_TOTAL_INVITE							, "เชิญเพื่อน");
		// Two placeholders in parentheses. Formatted with 4 and 30, it gives "(วันนี้ 4/30)".
		AddText (TextType.FR_MSG_TODAY_INVITE_COUNT						, "(วันนี้ {0}/{1})");
		// One {0} for the number of friends invited.
		AddText (TextType.FR_MSG_INVITE_REWARD_GUIDE					, "คุณได้รับของขวัญจากการเชิญเพื่อน {0} คนแล้ว!");
		// {0} stands on its own line between two \n breaks, in the same way as
		// SEND_HEART_WILL_GET_GIFT_POINT.
		AddText (TextType.FR_MSG_INVITE_FRIEND_TO_GAME					, "คำเชิญจะถูกส่งไปถึงคุณ\n{0}\nผ่านทาง LINE");
		AddText (TextType.FR_MSG_HEART_DOUBLE_EVENT						, "หากเชิญเพื่อนตอนนี้ จะได้รับหัวใจ 2 ดวง!");
		// The daily limit of 30 is a literal in the text, followed by a trailing space. A
		// different limit set elsewhere would not appear here.
		AddText (TextType.FR_MSG_INVITE_ADAY_COUNT_IS_OVER				, "เชิญเพื่อนได้สูงสุด 30 คนต่อวัน ");
		AddText (TextType.FR_MSG_INVITE_TOTAL_COUNT_IS_OVER				, "ไม่สามารถเชิญเพื่อนได้มากกว่านี้แล้ว");
		// Shown when no friends can be invited; one line.
		AddText (TextType.FR_MSG_INVITE_NO_FRIENDS						, "ไม่มีเพื่อน LINE ที่สามารถเชิญได้");
		
		// {0} with a trailing space after it.
		AddText (TextType.ST_ONLY_CAN_USE								, "เข้าได้เฉพาะ {0} ");
		// Ends in a colon with no space, unlike TR_POSSESION.
		AddText (TextType.ST_CAN_OBTAIN_TROPHY							, "ถ้วยรางวัลที่ได้รับ:");
		// Two placeholders: {0} after the chapter word, which has two spaces before it, and {1}
		// later in the sentence.
		AddText (TextType.ST_NO_HAVE_CHA_MOVE_TO_GACHA					, "แชปเตอร์  {0} ใช้ {1} เล่นได้เท่านั้น ไปสุ่ม Gacha เลยมั้ย?");
		AddText (TextType.ST_CHAPTER_LIST_TITLE							, "รายการแชปเตอร์");
		// The placeholders appear in reverse order: {1} comes first and {0} comes after \n.
		// Formatted with "A" and "B", it gives "B" then a new line with "ของ A".
		AddText (TextType.ST_CHAPTER_LIST_TIEM_TITLE					, "{1}\nของ {0}");
		// Same text as TH_MSG_NEED_TROPHY.
		AddText (TextType.ST_CHAPTER_LIST_NEED_TROPHY					, "ต้องการ {0} ชิ้น");
		AddText (TextType.ST_CHAPTER_LIST_CLEARED						, "สเตจ :");
		// {0} comes before the trophy word with a space; with "X" it gives "X ถ้วยรางวัล".
		AddText (TextType.ST_CHAPTER_TROPHY_NAME						, "{0} ถ้วยรางวัล");
		AddText (TextType.ST_CHAPTER_OPEN_NEW							, "สามารถเข้าไปเล่นสเตจใหม่ได้แล้ว");
		// Two lines; {0} is the ruby amount on the second line.
		AddText (TextType.ST_CHAPTER_CLEAR_MSG							, "เคลียร์แชปเตอร์แล้ว\nจะได้รับทับทิม {0} ชิ้น");
		// Reminder about the completion reward for clearing all stages; two lines.
		AddText (TextType.ST_CHAPTER_CLEAR_REWARD_GUIDE					, "อย่าลืมไปรับของรางวัลความสำเร็จ\nจากการเคลียร์สเตจทั้งหมด");
		AddText (TextType.ST_CHAPTER_CLEAR_TITLE						, "รางวัลเคลียร์แชปเตอร์");
		
		// QU_MSG_REWARD_POP_CONGRATURATION and QU_MSG_REWARD_POP_MESSAGE, joined with \n, give
		// exactly the text of EV_CHALLENGE_REWARD_DESC.
		AddText (TextType.QU_MSG_REWARD_POP_CONGRATURATION				, "ยินดีด้วย!");
		AddText (TextType.QU_MSG_REWARD_POP_MESSAGE						, "คุณได้รับรางวัลแล้ว");
		// QU_GUIDE_CHALLENGE ends with a trailing space and QU_GUIDE_DAILY does not.
		AddText (TextType.QU_GUIDE_DAILY								, "ไปเคลียร์ภารกิจเพื่อรับ EXP และของรางวัลกันเถอะ!");
		AddText (TextType.QU_GUIDE_CHALLENGE							, "ไปเคลียร์แชลเลนจ์เพื่อรับ EXP และของรางวัลกันเถอะ! ");
		// Contains the same literal "![" marker as LOBBY_PROFILE_INFO_GUIDE_BADGE, stored
		// unchanged.
		AddText (TextType.QU_DAILY_RESET_TIME							, "เวลารีเซ็ต : ทุกวัน ตอนเช้า ![11:00 JP]น.");
		
		AddText (TextType.MAIL_MSG_7DAYS_EXPIRE							, "เก็บข้อความไว้ได้ 10 วัน");
		// Mail status messages, each a single line.
		AddText (TextType.MAIL_MSG_RECEIVED_ALL							, "อ่านข้อความทั้งหมดแล้ว");
		AddText (TextType.MAIL_MSG_NOTING_HAVE							, "ไม่มีข้อความ");
		// One line with no breaks.
		AddText (TextType.MAIL_MSG_COANNOT_REVCEIVE_HEART				, "หัวใจเต็มแล้วล่ะ! ใช้หัวใจแล้วลองใหม่อีกครั้งดูสิ");
		// The 100 is literal text, not a placeholder.
		AddText (TextType.MAIL_MSG_GUIDE_SHOW_100_ONCE					, "แสดงข้อความได้สูงสุด 100 ข้อความ");
		
		// Relative-date labels. Only MAIL_TIME_TEXT_BEFORE_N_DAY takes a value.
		AddText (TextType.MAIL_TIME_TEXT_TODAY							, "วันนี้");
		AddText (TextType.MAIL_TIME_TEXT_YESTERDAY						, "เมื่อวาน");
		// With 3, {0} yields "3 วันก่อน".
		AddText (TextType.MAIL_TIME_TEXT_BEFORE_N_DAY					, "{0} วันก่อน");
		
		// Title for a heart request, phrased as a question.
		AddText (TextType.MAIL_TITLE_HEART_REQUEST						, "จะส่งหัวใจหรือไม่?");
		
		// Shop prompts. The coin, heart and key versions put {0} for the ruby cost on the second
		// line.
		AddText(TextType.SHOP_WANT_TO_BUY_RUBY							, "จะซื้อทับทิมหรือไม่?");
		AddText(TextType.SHOP_WANT_TO_BUY_COIN							, "จะซื้อเหรียญ\nด้วยทับทิม {0} ชิ้นหรือไม่?");
		AddText(TextType.SHOP_WANT_TO_BUY_HEART							, "จะซื้อหัวใจ\nด้วยทับทิม {0} ชิ้นหรือไม่?");
		AddText(TextType.SHOP_WANT_TO_BUY_KEY							, "จะซื้อกุญแจ\nด้วยทับทิม {0} ชิ้นหรือไม่?");
		// Single line; {0} is placed between two instances of the Thai coin word, so with 500 it
		// reads "จะใช้เหรียญ 500 เหรียญ เพื่อซื้อกุญแจหรือไม่?".
		AddText(TextType.SHOP_WANT_TO_BUY_KEY_BY_COIN					, "จะใช้เหรียญ {0} เหรียญ เพื่อซื้อกุญแจหรือไม่?");
		AddText(TextType.SHOP_BUY_SUCCESS								, "ซื้อเสร็จสมบูรณ์");
		// Carries the same literal "![" marker as the other reset-time strings. Unlike them it has
		// no trailing Thai abbreviation period.
		AddText(TextType.SHOP_KEY_GUIDE									, "จะใช้กุญแจได้ในโหมดสเตจ\nกุญแจจะฟื้นกลับมาทุกวันเวลา ![11:00 JP]น");
		// Button labels and friend-request hints for the heart shop.
		AddText(TextType.SHOP_BTN_REQUST_HEART							, "เรียกเพื่อน");
		AddText(TextType.SHOP_BTN_INVITE_FRIEND							, "เชิญเพื่อน");
		AddText(TextType.SHOP_MSG_ASK_HEART_TO_FRIEND					, "ลองขอหัวใจจากเพื่อนดูสิ!");
		// Two lines with no placeholders.
		AddText(TextType.SHOP_MSG_ASKING_HEART_MSG_WILL_SEND			, "อ้อนขอหัวใจจากเพื่อน\nด้วยการส่งข้อความผ่าน LINE");
		// Event banners framed by star characters that are part of the text.
		AddText(TextType.SHOP_MSG_EVENT_RUBY_LIMITED					, "★จะมอบทับทิมโบนัสเป็นของขวัญ เมื่อซื้อครั้งแรก!★");
		AddText(TextType.SHOP_MSG_EVENT_RUBY_BONUS						, "★ของขวัญทับทิมโบนัส★");
		AddText(TextType.SHOP_MSG_EVENT_COIN_BONUS						, "★ของขวัญเหรียญโบนัส★");
		AddText(TextType.SHOP_MSG_EVENT_HEART_BONUS						, "★หัวใจ 2 เท่า★");
		AddText(TextType.SHOP_MSG_EVENT_KEY_BONUS						, "★กุญแจ 2 เท่า★");
		// A banner without the star framing.
		AddText(TextType.SHOP_MSG_EVENT_KEY_BONUS_DOUBLE_MORE			, "เพิ่มขึ้นอีก 2 เท่า!");
		
		// PT_TITLE_MY_PARTY has the same text as PT_CONTENT_MY_PARTY further down.
		AddText(TextType.PT_TITLE_MY_PARTY								, "ปาร์ตี้ของฉัน");
		AddText(TextType.PT_TITLE_FRIENDS_PARTY							, "ปาร์ตี้ของเพื่อน");
		AddText(TextType.PT_TYPE_PARTY_TIME								, "ปาร์ตี้ไทม์");
		AddText(TextType.PT_CONTENT_PARTY_FRIENDS						, "도움 친구(사용 안함)");
		AddText(TextType.PT_CONTENT_AVAILABLE_REQUEST					, "จ[ขอผู้ช่วย] ได้");
		// Reward-type labels that reuse the character and material words from the collection
		// titles.
		AddText(TextType.PT_CONTENT_REWARD_CHARACTER					, "ตัวละคร");
		AddText(TextType.PT_CONTENT_REWARD_TREASURE						, "วัตถุดิบ");
		AddText(TextType.PT_CONTENT_PARTY_GOAL							, "เป้าหมายปาร์ตี้");
		AddText(TextType.PT_CONTENT_FRIENDSHIP							, "มิตรภาพ");
		// {0} attaches directly to the Thai word with no space.
		AddText(TextType.PT_CONTENT_FRIENDS_PARTY						, "ปาร์ตี้ของ{0}");
		// {0} is followed by a literal percent sign. With 45 it gives "ช่วยได้: 45%".
		AddText(TextType.PT_CONTENT_HELP_PERCENT						, "ช่วยได้: {0}%");
		AddText(TextType.PT_CONTENT_RESULT_PLAY							, "플레이(사용 안함)");
		// Party result labels; short single strings.
		AddText(TextType.PT_CONTENT_RESULT_PARTY						, "ช่วยได้");
		
		AddText(TextType.PT_CONTENT_RESULT_GIFTPOINT					, "คะแนนของขวัญ");
		AddText(TextType.PT_CONTENT_MY_PARTY							, "ปาร์ตี้ของฉัน");
		// Short label split over two lines by \n.
		AddText(TextType.PT_CONTENT_POSSIBLE_REWARD						, "รางวัลที่จะ\nได้รับ");
		AddText(TextType.PT_CONTENT_REWARD_LEVEL						, "รางวัลเลเวล");
		AddText(TextType.PT_CONTENT_TODAY_LEFT_COUNT					, "จำนวนที่ช่วยได้");
		AddText(TextType.PT_CONTENT_MY_RECORD							, "ผลลัพธ์ของฉัน");
		// Same text as PT_MSG_PARTY_FRIENDS_DESC.
		AddText(TextType.PT_CONTENT_FRIEND_PARTICIPATED_RANKING			, "อันดับของเพื่อนที่เข้าร่วมปาร์ตี้ของฉัน");
		
		// Two lines with no placeholders.
		AddText(TextType.PT_MSG_KEEP_RUNNING							, "ปาร์ตี้จะเปิดเมื่อคุณเล่น\nในเอพิโซดไปเรื่อยๆ");
		AddText(TextType.PT_MSG_SECRET_PARTY_WILL_OPEN					, "รางวัลพิเศษกำลังรออยู่!");
		AddText(TextType.PT_MSG_REQUEST_DESC							, "ขอความช่วยเหลือจากเพื่อนดูสิ!");
		AddText(TextType.PT_MSG_PARTY_FRIENDS_DESC						, "อันดับของเพื่อนที่เข้าร่วมปาร์ตี้ของฉัน");
		AddText(TextType.PT_MSG_HELPLIST_DESC							, "ไปเข้าร่วมปาร์ตี้ของเพื่อน เพื่อรับเหรียญ\nและคะแนนของขวัญกันเถอะ!");
		// Two lines: the goal, then the consolation reward.
		AddText(TextType.PT_MSG_REWARD_DESC								, "ไปทำปาร์ตี้ของฉันให้สำเร็จเพื่อรับแคปซูลทองคำกันเถอะ!\nคุณจะได้รับแคปซูลธรรมดาแม้ว่าคุณจะทำไม่สำเร็จ");
		// The cap of 10 is literal in the text, not a placeholder.
		AddText(TextType.PT_MSG_REQUEST_CAN_BE_UPTO_10					, "สามารถขอความช่วยเหลือ\nจากเพื่อนได้มากสุด 10 คน");
		AddText(TextType.PT_MSG_NO_JOIN_FRIENDS							, "ไม่มีเพื่อนที่เข้าร่วม");
		AddText(TextType.PT_MSG_REQUEST_HELP							, "ขอความช่วยเหลือไปแล้ว");
		AddText(TextType.PT_MSG_TIMEOVER								, "หมดเวลา");
		AddText(TextType.PT_MSG_PARTY_IS_NOT_POSSIBLE					, "คุณได้เข้าช่วยเหลือปาร์ตี้นี้แล้ว หรือปาร์ตี้สิ้นสุดลงแล้ว");
		// The \" sequences put double quotes into the text around the button name, the same name
		// that appears in square brackets in PT_TUTORIAL_MSG_MYPARTY_BTN_REQUEST.
		AddText(TextType.PT_MSG_ASK_REQUEST								, "ยังไม่มีเพื่อนเข้ามาช่วยเหลือ\nลองแตะที่ปุ่ม \"ขอผู้ช่วย\" เพื่อขอความช่วยเหลือจากเพื่อนดูสิ!");
		// The limit of 5 is literal text.
		AddText(TextType.PT_MSG_CAN_SEND_5_THANK_MSG					, "คุณสามารถส่งข้อความขอบคุณเพื่อน\nได้มากสุด 5 คน");
		// The parenthetical note on the second line is part of the same string.
		AddText(TextType.PT_MSG_SEND_THANK_MSG_GET_GIFT_POINT			, "ส่งข้อความแสดงความขอบคุณถึงเพื่อนที่มาช่วยเรากันเถอะ!\n(คะแนนของขวัญจะถูกส่งพร้อมกับข้อความขอบคุณเพื่อน)");
		
		// Holds the literal "![" marker like the other reset-time texts.
		AddText(TextType.PT_MSG_RESET_TICKET_AT_TIME					, "จำนวนช่วยเหลือจะฟื้นกลับทุกวัน เวลา ![11:00 JP] น.");
		// Two-line question; no placeholders.
		AddText(TextType.PT_MSG_RECHARGE_TICKET							, "ต้องการฟื้นจำนวนช่วยเหลือ\nเพื่อช่วยเหลือเพื่อนหรือไม่?");
		AddText(TextType.PT_MSG_RESET_MYPARTY_TICKET					, "ตเล่นปาร์ตี้ของฉันอีกรอบมั้ย?");
		// Two lines: the request was sent, then the reward line.
		AddText(TextType.PT_MSG_DONE_REQUEST_GET_GIFT_POINT				, "อ้อนเพื่อนแล้ว!\nได้คะแนนของขวัญแล้ว");
		
		// Party tutorial texts. Button names in square brackets are literal text and do not come
		// from another key.
		AddText(TextType.PT_TUTORIAL_MSG_MYPARTY_TITLE					, "ปาร์ตี้ไทม์เป็นโหมดสำหรับ\nร่วมมือกับเพื่อนเพื่อทำภารกิจ");
		AddText(TextType.PT_TUTORIAL_MSG_MYPARTY_DESC					, "ลองไปช่วยกันทำภารกิจต่างๆ ดูสิ!");
		AddText(TextType.PT_TUTORIAL_MSG_MYPARTY_BTN_REQUEST			, "ขอความช่วยเหลือได้โดยกดปุ่ม [ขอผู้ช่วย]");
		AddText(TextType.PT_TUTORIAL_MSG_FRIENDSPARTY_TITLE				, "ไปช่วยปาร์ตี้ของเพื่อนกัน!");
		// Four lines with manual breaks.
		AddText(TextType.PT_TUTORIAL_MSG_FRIENDSPARTY_DESC				, "เมื่อช่วยเพื่อนทำภารกิจ\nจะได้เหรียญและคะแนนของขวัญ\nและอาจได้ข้อความขอบคุณ\nจากเพื่อนด้วยนะ!");
		AddText(TextType.PT_TUTORIAL_MSG_BTN_PLAY						, "จะแชลเลนจ์ได้เมื่อกดปุ่ม [เริ่ม]");
		
		// The 20% is literal in both sale banners, not a placeholder.
		AddText(TextType.PT_MSG_EVENT_MY_PARTY_SALE						, "★ลดราคาปาร์ตี้ของฉัน 20%★");
		AddText(TextType.PT_MSG_EVENT_FRIENDS_PARTY_SALE				, "★ลดการใช้ทับทิม 20% เพื่อขอความช่วยเหลือจากเพื่อน★");
		
		// Event texts. EV_ATTEND_EVENT_TIME ends with a colon and space so a period can be
		// appended directly.
		AddText(TextType.EV_ATTEND_GUIDE								, "ล็อกอินทุกวันเพื่อรับของขวัญมากมาย!");
		AddText(TextType.EV_ATTEND_EVENT_TIME							, "ระยะเวลา : ");
		// Same text as RA_REWARD_TITLE and RA_RESULT_REWARD_TITLE.
		AddText(TextType.EV_WEEKLY_RANKING_GUIDE						, "รางวัลการจัดอันดับประจำสัปดาห์");
		AddText(TextType.EV_WEEKLY_RANKING_EPISODE_TITLE				, "อันดับในเอพิโซด");
		// The stamp counts 1 and 5 are literal. EV_GACHA_COUPON_PREMIUM_GUIDE adds one more \n
		// than this entry, so the two guides wrap differently.
		AddText(TextType.EV_GACHA_COUPON_NORMAL_GUIDE					, "ได้รับสแตมป์ 1 ดวง เมื่อสุ่มด้วย Normal Gacha ทุก 1 ครั้ง!\nเมื่อสะสมได้ครบ 5 ดวงก็รับตั๋ว Gacha ธรรมดาไปเลย!");
		AddText(TextType.EV_GACHA_COUPON_PREMIUM_GUIDE					, "ได้รับสแตมป์ 1 ดวง\nเมื่อสุ่มด้วย Premium Gacha ทุก 1 ครั้ง!\nเมื่อสะสมได้ครบ 5 ดวงก็รับตั๋ว Gacha พรีเมียมไปเลย!");
		// Two lines; a space comes before the \n.
		AddText(TextType.EV_GACHA_COUPON_REWARD_POP_MESSAGE				, "ได้รับรางวัลจากอีเว้นท์คูปองสแตมป์แล้ว! \nเช็คที่กล่องข้อความดูสิ!");
		
		// Three-line descriptions for the unlimited heart and key shops.
		AddText(TextType.EV_SPECIAL_HEART_SHOP_DESC						, "เมื่อซื้อไอเท็มหัวใจไม่จำกัด \nภายในระยะเวลาที่กำหนด\nจะสามารถเล่นเอพิโซดได้โดยไม่ต้องใช้หัวใจล่ะ!");
		AddText(TextType.EV_SPECIAL_KEY_SHOP_DESC						, "เมื่อซื้อไอเท็มกุญแจไม่จำกัด\nภายในระยะเวลาที่กำหนด\nจะสามารถเล่นสเตจได้โดยไม่ต้องใช้กุญแจล่ะ!");
		AddText(TextType.EV_SPECIAL_SHOP_GUIDE						    , "");
		// {0} is the ruby cost on the second of three lines; the third line is a parenthetical.
		AddText(TextType.EV_SPECIAL_HEART_BUY_MESSAGE					, "สามารถใช้ไอเท็มหัวใจไม่จำกัดได้เลย\nจะใช้ทับทิม {0} ชิ้นเพื่อซื้อหรือไม่?\n(หัวใจที่ครอบครองอยู่ในปัจจุบันจะไม่ถูกใช้)");
		AddText(TextType.EV_SPECIAL_KEY_BUY_MESSAGE						, "สามารถใช้ไอเท็มกุญแจไม่จำกัดได้เลย\nจะใช้ทับทิม {0} ชิ้นเพื่อซื้อหรือไม่?\n(กุญแจที่ครอบครองอยู่ในปัจจุบันจะไม่ถูกใช้)");
		// Two lines; no placeholders.
		AddText(TextType.EV_SPECIAL_ALREADY_USING						, "กำลังใช้ไอเท็มไม่จำกัดอยู่\nกรุณาใช้งานอีกครั้ง หลังจากหมดเวลาที่กำหนด");
		// Latin "min" with a leading space, so appending it to 30 gives "30 min".
		AddText(TextType.EV_SPECIAL_WORD_MIN							, " min");
		
		// {0} is on its own line and {1} is followed by a percent sign. Formatted with "X" and 20,
		// the middle lines read "ในเอพิโซด X" and "จะเพิ่มขึ้น 20% ในช่วงอีเว้นท์".
		AddText(TextType.EV_BUFF_MSG_EPISODE_COIN_UP					, "จำนวนเหรียญที่รับได้\nในเอพิโซด {0}\nจะเพิ่มขึ้น {1}% ในช่วงอีเว้นท์");
		// {0} followed by a literal percent sign.
		AddText(TextType.EV_BUFF_MSG_PARTY_COIN_UP						, "จำนวนเหรียญที่เก็บได้จะเพิ่มขึ้น {0}%\nเมื่อเล่นปาร์ตี้ไทม์ในช่วงอีเว้นท์");
		// {0} followed by a literal percent sign, like EV_BUFF_MSG_PARTY_COIN_UP.
		AddText(TextType.EV_BUFF_MSG_REVIVE_SALE						, "ลดค่าคืนชีพ {0}% ในช่วงอีเว้นท์");
		
		// Login reward notice over two lines.
		AddText(TextType.EV_CONNECTION_MESSAGE							, "ได้รับรางวัลล็อกอินแล้ว!\nเช็คที่กล่องข้อความดูสิ!");
		// The 50 is literal text within a four-line message.
		AddText(TextType.EV_OPEN_EVENT_WESTERN							, "ยินดีด้วย!\nคุณได้รับทับทิม 50 ชิ้นเป็นของที่ระลึก\nจากอีเว้นท์เปิดเมืองตะวันตกแล้ว!\nไปเช็คที่กล่องข้อความดูสิ!");
		
		// Single-line notice about the item list shown today.
		AddText(TextType.EV_NOTICS_EVENT_DONT_SHOW_TODAY				, "ไม่มีรายการแสดงเพิ่มเติมในวันนี้");
		
		// The level limit 7 is literal text.
		AddText(TextType.EV_BEGINNER_INFO_GUIDE                         , "โบนัสสำหรับผู้เล่นใหม่\nจะมีผลใช้ได้ถึงเลเวล 7");
		// Beginner bonus titles paired with one-line descriptions. The shield description states a
		// literal count of 1.
		AddText(TextType.EV_BEGINNER_INFO_SHIELD_TITLE					, "เกราะคุ้มครองมือใหม่");
		AddText(TextType.EV_BEGINNER_INFO_SHIELD_DESC					, "ป้องกันความเสียหายจากการปะทะ 1 ครั้ง");
		AddText(TextType.EV_BEGINNER_INFO_HEART_TITLE					, "เติมหัวใจ");
		AddText(TextType.EV_BEGINNER_INFO_HEART_DESC					, "เติมหัวใจได้ฟรีวันละครั้ง!");
		AddText(TextType.EV_BEGINNER_INFO_DAMAGE_TITLE					, "ลดความเสียหายจากการชนเล็กน้อย");
		AddText(TextType.EV_BEGINNER_INFO_DAMAGE_DESC					, "ลดความเสียหายจากการชนลงเล็กน้อย");
		// Three lines with no placeholders.
		AddText(TextType.EV_BEGINNER_NOTICS_ACTIVATE_DESC				, "เป็นโบนัสสำหรับผู้เล่นมือใหม่นะ\nมารับโบนัสอันหลากหลาย\nจนกว่าจะเริ่มชินกับเกมกันเถอะ!");
		// One long line with no \n, unlike the other beginner texts.
		AddText(TextType.EV_BEGINNER_NOTICS_HEART_RECHARGE_DESC			, "อ๊ะ? หัวใจไม่พอล่ะ! โบนัสผู้เล่นมือใหม่สามารถชาร์จหัวใจฟรี 1 ครั้งต่อ 1 วันนะ จะชาร์จตอนนี้เลยมั้ย?");
		
		// Two lines; a space comes before the \n.
		AddText(TextType.EV_CHALLENGE_DESC              	            , "ถ้าไม่รับรางวัลภายในช่วงอีเว้นท์ \nรางวัลจะถูกลบโดยอัตโนมัติ");
		// Same words as QU_MSG_REWARD_POP_CONGRATURATION, then \n, then QU_MSG_REWARD_POP_MESSAGE.
		AddText(TextType.EV_CHALLENGE_REWARD_DESC			            , "ยินดีด้วย!\nคุณได้รับรางวัลแล้ว");
		// The colour tag wraps only {0}. The closing tag is followed directly by Thai text with no
		// space.
		AddText(TextType.EV_CHALLENGE_CHARACTER_DESC                    , "ตัวละคร <color=#EE4D24>{0}</color>เท่านั้นที่สามารถเข้าร่วมได้");
		AddText(TextType.EV_CHALLENGE_CHARACTER_ALL_DESC                , "ตัวละครทุกตัวสามารถเข้าร่วมได้!");
		// The same colour tag wraps {0}, with a space after the closing tag.
		AddText(TextType.EV_CHALLENGE_THEME_DESC                        , "เข้าร่วมได้แค่เอพิโซด<color=#EE4D24>{0}</color> เท่านั้น!");
		AddText(TextType.EV_CHALLENGE_THEME_ALL_DESC                    , "เข้าร่วมได้ทุกเอพิโซด!");
		// Shown when all challenge goals are done.
		AddText(TextType.EV_CHALLENGE_CLEAR_ALL                         , "ทำเป้าหมายทั้งหมดสำเร็จแล้ว!");
		
		// In-game labels. INGAME_WORD_COLLECTED has the same text as ITEM_TYPE_COIN and
		// TR_OBTAIN_COIN.
		AddText(TextType.INGAME_WORD_REWARD									, "รางวัล");
		AddText(TextType.INGAME_WORD_COLLECTED								, "เหรียญ");
		// The percent sign is literal and there is no placeholder, so composite formatting would
		// leave the text unchanged.
		AddText(TextType.INGAME_WORD_CONTRIBUTION_PERCENT					, "ช่วยได้%");
		AddText(TextType.INGAME_WORD_GIFT_POINT								, "คะแนนของขวัญ");
		AddText(TextType.INGAME_WORD_MY_ACHIEVEMENT							, "คะแนนความทุ่มเทของตัวเอง");
		// Same text as LOBBY_MSG_TROPHY_MISSION_LOCKED.
		AddText(TextType.INGAME_WORD_TROPHY_LOCK							, "ภารกิจเอพิโซดถูกล็อคอยู่");
		AddText(TextType.INGAME_WORD_COMPLETE								, "เสร็จสิ้น");
		// First-clear and repeat-clear reward labels.
		AddText(TextType.INGAME_WORD_STAGE_REWARD							, "รางวัลเคลียร์ครั้งแรก");
		AddText(TextType.INGAME_WORD_STAGE_RETRY_REWARD						, "รางวัลเคลียร์ซ้ำ");
		AddText(TextType.INGAME_WORD_STAGE_MISSION_POP_TITLE				, "ภารกิจสเตจ");
		// The "00" format pads an integer to at least two digits. With 7 it gives "สเตจ 07", with
		// 12 "สเตจ 12", and with 123 it still gives "สเตจ 123".
		AddText(TextType.INGAME_WORD_STAGE_TITLE							, "สเตจ {0:00}");
		AddText(TextType.INGAME_WORD_EPISODE_MSSION_TITLE					, "ภารกิจเอพิโซด");
		// Same text as TP_CLEAR_ALL_EPISODE.
		AddText(TextType.INGAME_WORD_EPISODE_MSSION_ALLCLEAR				, "เคลียร์ภารกิจในทุกเอพิโซดสำเร็จแล้ว!");
		AddText(TextType.INGAME_WORD_SALLY_REWARD_TITLE						, "รางวัลจากการเคลียร์");
		// {0} followed by a literal percent sign, after a leading plus sign and space. With 30 it
		// gives "+ โบนัสไทม์ 30%".
		AddText(TextType.INGAME_WORD_SALLY_TIME_BONUS						, "+ โบนัสไทม์ {0}%");
		
		// Result-screen messages, each a single line.
		AddText(TextType.INGAME_MSG_RESULT_LEVELUP_GUIDE					, "คุณได้รางวัลเลเวลอัพแล้ว");
		AddText(TextType.INGAME_MSG_RESULT_RANKUP_GUIDE						, "แชร์กับเพื่อนแล้วรับคะแนนของขวัญกันเถอะ!");
		AddText(TextType.INGAME_MSG_RESULT_PARTY_OPEN						, "ปาร์ตี้ใหม่เปิดแล้ว!");
		AddText(TextType.INGAME_MSG_RESULT_COMPELTED_TROPHY					, "완료된 트로피 미션이 있습니다.\n트로피를 획득하세요!(사용 안함)");
		// Shown when no capsule was earned.
		AddText(TextType.INGAME_MSG_RESULT_NOTHING_REWARD					, "ไม่มีแคปซูลที่ได้รับ");
		AddText(TextType.INGAME_MSG_RESULT_BEGINNER_END						, "실력이 많이 늘었네요! 지금부터\n비기너 모드를 종료합니다. 앞으로는\n한번만 충돌해도 게임이 끝나니 조심하세요!(사용 안함)");
		AddText(TextType.INGAME_MSG_RESULT_OPEN_CHARACTER					, "잘했어요! 이번엔 새로운 캐릭터를\n만나러 가볼까요?(사용 안함)");
		AddText(TextType.INGAME_MSG_RESULT_OPEN_TREASURE					, "앗! 이것은? 트레져 가차 티켓이군요.\n티켓으로 트레져를 무료로 뽑을 수\n있어요. 로비로 돌아가 봅시다.(사용 안함)");
		// Single-line hint to tap the capsule.
		AddText(TextType.INGAME_MSG_RESULT_OPEN_CAPSULE						, "ลองแตะที่แคปซูลเพื่อเปิดดูสิ!");
		
		AddText(TextType.INGAME_MSG_REVIVE_DEFAULT							, "ต้องการฟื้นฟูค่า\u3000HP ของตัวละครหลัก 75% หรือไม่?");
		// Revive prompts, each a single line.
		AddText(TextType.INGAME_MSG_REVIVE_POSION							, "โพชั่น HP อยู่ใกล้ๆนี่แหละ!");
		AddText(TextType.INGAME_MSG_REVIVE_WEEK_RECORD						, "เป็นโอกาสที่จะสร้างสถิติคะแนนสูงสุดใหม่นะ!");
		AddText(TextType.INGAME_MSG_REVIVE_RANK_UP							, "เป็นโอกาสที่จะแซงเพื่อนนะ!");
		AddText(TextType.INGAME_MSG_REVIVE_MY_BEST							, "เป็นโอกาสที่จะทำสถิติคะแนนสูงสุดในประวัติศาสตร์นะ!");
		AddText(TextType.INGAME_MSG_REVIVE_TROPHY							, "조금만 더하면 트로피가 눈 앞인데…(no use)");
		AddText(TextType.INGAME_MSG_RELAY                                   , "이어달리기 캐릭터로\n주행을 계속 하시겠습니까?(no use)");
		
		// Stage failure reasons, each a single line with no placeholders.
		AddText(TextType.INGAME_MSG_RESULT_STAGE_PAUSE_FAIL 		 		, "เกมถูกยกเลิกแล้ว");
		AddText(TextType.INGAME_MSG_RESULT_STAGE_NORMAL_FAIL				, "ไม่สามารถไปถึงเส้นชัยได้");
		AddText(TextType.INGAME_MSG_RESULT_STAGE_BOSS_FAIL				 	, "ไม่สามารถเอาชนะศึกแซลลี่ได้");
		AddText(TextType.INGAME_MSG_RESULT_STAGE_TIME_FAIL				 	, "ไปไม่ถึงที่หมายภายในเวลาที่กำหนด");
		// Trophy-from-stage notice.
		AddText(TextType.INGAME_MSG_REWARD_TROPHY_STAGE 		 		 	, "ได้รับถ้วยรางวัลจากการเคลียร์สเตจแล้ว");
		// Continue prompts for stage and party play.
		AddText(TextType.INGAME_MSG_CONTINUE_STAGE_MISSION_FAIL				, "โอกาสที่จะคืนชีพ! อีกนิดเดียวจะเคลียร์ภารกิจของสเตจได้แล้ว!");
		AddText(TextType.INGAME_MSG_CONTINUE_STAGE_MISSION_COMPLETE			, "โอกาสที่จะคืนชีพ! บรรลุเป้าหมายแล้ว! อีกนิดเดียวจะถึงเส้นชัยแล้ว!");
		AddText(TextType.INGAME_MSG_CONTINUE_PARTYTIME						, "วิ่งเข้าไปอีก เพื่อเพิ่มค่าความทุ่มเท!");
		// The 75% here and in INGAME_MSG_REVIVE_DEFAULT is literal text.
		AddText(TextType.INGAME_MSG_CONTINUE_COMMON_CHARACTER_ENERGE		, "ต้องการฟื้นฟูค่า HP 75% หรือไม่?");
		// One-line hint about attacking with missiles.
		AddText(TextType.INGAME_MSG_BOSS_ATTACK								, "ไปหามิสไซล์แล้วเอามาโจมตีแซลลี่สิ");
		
		// In-game swipe tutorial captions. INGAME_TUTORIAL_MSG_SWIPE_LEFT is split by \n while
		// INGAME_TUTORIAL_MSG_SWIPE_RIGHT is not, so the two captions take different heights.
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_TITLE                                , "บังคับตัวละครโดยสไลด์หน้าจอ\nขึ้น ลง ซ้าย ขวา");
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_TOP                                  , "สไลด์ขึ้นเพื่อกระโดด");
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_LEFT                                 , "ย้ายไป\nทางซ้าย");
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_RIGHT                                , "ย้ายไปทางขวา");
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_BOTTOM                               , "สไลด์ลงเพื่อกลิ้ง");
		// Two lines, with the break placed in the middle of the sentence.
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_BOTTOM_SUB                           , "กลิ้งเพื่อทำลายสิ่งกีดขวาง\nที่มีสัญลักษณ์ได้");
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_SALLY_TIME                           , "เคลียร์ภายในเวลา\nที่กำหนดนะ!");
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_SALLY_ATTACK                         , "โจมตีแซลลี่ได้\nด้วยมิสไซล์ที่มี");
		// Two lines; a one-line wording of the same hint is registered under
		// IUTutorialTextType.TUTORIAL_IU_TEXT_21001.
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_SKILL_TITLE                          , "จะใช้ทักษะได้เมื่อแตะ\nที่ไอคอนทักษะที่พร้อมใช้งานหรือแตะหน้าจอ 2 ครั้ง");
		AddText(TextType.INGAME_TUTORIAL_MSG_SWIPE_SKILL_TOUCH                          , "ใช้ทักษะได้โดยแตะ\nที่ไอคอนทักษะที่พร้อมใช้งาน");
		
		// The sale label and free-character result note. The second line of the note, in
		// parentheses, starts after \n and a space.
		AddText(TextType.INGAME_EVENT_CONTINUE_SALE							, "อีเว้นท์ลดราคาค่าคืนชีพ");
		AddText(TextType.INGAME_EVENT_FREE_CHARACTER_RESULT					, "จะไม่ได้รับแคปซูลและคะแนนจากการลองเล่นตัวละคร\n (แต่จะได้รับเหรียญเท่านั้น)");
		
		// From here keys come from MUTutorialTextType instead of TextType, so these entries go
		// through an AddText overload or variant that accepts that key type. Several lines use \n
		// to set where the tutorial bubble breaks.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0001							, "ถ้าเกมจบแล้ว\nคะแนนรวมจะถูกนับแบบนี้ล่ะ\nอิอิ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0002							, "สามารถตรวจสอบเหรียญที่ได้รับ\nได้ด้วยนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0003							, "และก็จะได้รับค่า EXP\nตามระยะทางที่วิ่งได้\nในแต่ละเอพิโซดด้วยล่ะ");
		// Lobby tutorial lines. The bracketed button name in TUTORIAL_MU_TEXT_0102 is literal
		// text.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0101							, "ที่นี่คือล็อบบี้ของสวน");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0102							, "แตะที่ปุ่ม [เริ่ม] เมื่อพร้อมที่จะแข่ง");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0103							, "นี่คือหน้าจอเตรียมตัว\nที่สามารถเลือกตัวละคร และซื้อไอเท็มได้");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0104							, "อะไรหลายๆ อย่างยังถูกล็อคไว้\nต้องออกไปวิ่งดูแล้วล่ะ");
		// The bracketed material word in TUTORIAL_MU_TEXT_0202 is the same word as
		// CM_TITLE_TREASURE.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0201							, "อ๊ะ! ดูเหมือนว่า\nจะมีอะไรออกมาจากแคปซูลล่ะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0202							, "นี่คือ [วัตถุดิบ]\nซึ่งมีไว้เพื่อเพิ่มเลเวล\nให้กับตัวละคร");
		// Reward and gacha introduction lines; TUTORIAL_MU_TEXT_0502 writes the gacha word in
		// Latin capitals.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0501							, "ทีนี้ก็เรียนพื้นฐานหมดแล้ว\nเอ้ารับรางวัลไปสิ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0502							, "ลองใช้ตั๋ว GACHA เพื่อรับ\nตัวละครใหม่ดูสิ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0601							, "สามารถสุ่มรับตัวละคร และวัตถุดิบได้ที่นี่ล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0602							, "ลองใช้ตั๋วกันเลย");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0603							, "ว้าว!! [อัศวินบราวน์]!");
		// Same text as TUTORIAL_MU_TEXT_0904.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0604							, "เท่ใช่มั้ยล่ะ?\nลองพยายามต่อไปกันเลย!");
		// Character-screen tutorial lines, most split over two or three lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0701							, "ดูตัวละครที่มีอยู่ได้ที่นี่นะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0702							, "แต่นแต๊น!\nสามารถตรวจสอบค่าพลัง\nของตัวละครได้ที่นี่นะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0703							, "ไปดูตัวละครใหม่\nกันหน่อยมั้ย?");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0704							, "นี่คือเกรดล่ะ\nอัศวินบราวน์มีระดับความหายาก\nสูงกว่าโคนี่ผูกโบอีกนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0705							, "สามารถตรวจสอบทักษะได้ที่นี่\nอัศวินบราวน์\nมีทักษะเกราะด้วยนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0706							, "จำเป็นต้องใช้วัตถุดิบและเหรียญ\nเพื่อเพิ่มเลเวลของตัวละครล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0707							, "สะสมวัตถุดิบกับเหรียญได้แล้ว\nไปเพิ่มเลเวลกันเถอะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0708							, "เย้!\nอัศวินบราวน์แข็งแกร่งขึ้นแล้ว");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0709							, "ยิ่งค่า HP เพิ่มขึ้นเท่าไหร่\nยิ่งวิ่งได้ไกลขึ้นนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0710							, "หากเลเวลเพิ่มแล้ว จะแข็งแกร่งมากขึ้น\nและสามารถเพิ่มความเสียหาย\nให้กับแซลลี่ได้มากขึ้นด้วยล่ะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0711							, "และยิ่งอัตราคะแนนเพิ่มขึ้น\nก็จะยิ่งได้รับคะแนนเพิ่มมากขึ้นด้วย");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0712							, "เอาล่ะ!\nลองเปลี่ยนตัวละครดูกันเถอะ!");
		// Lines about changing characters; the bracketed screen and button names are literal text.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0801							, "สามารถเปลี่ยนตัวละครได้ที่\n[หน้าจอเตรียมตัว] ล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0802							, "ลองเปลี่ยนตัวละคร\nด้วยการแตะที่ปุ่ม [เปลี่ยนตัวละคร] ดูสิ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0803							, "เลือกตัวละครดูสิ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0804							, "แต่นแต๊น!\nไม่ยากเลยใช่มั้ยล่ะ?\nตัวละครถูกเปลี่ยนแล้วล่ะ");
		// New-mode tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0901							, "อ๊ะ! โหมดใหม่มาแล้ว!\nแต่ดูเหมือนว่าจะยังเล่นไม่ได้ตอนนี้");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0902							, "ถ้าสะสมถ้วยรางวัล\nหรือเพิ่มเลเวลไปเรื่อยๆ\nจะสามารถเข้าไปผจญภัยได้ล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0903							, "จะใช้โบนัสผู้เล่นใหม่ช่วยคุณสักพัก\nพยายามเข้านะ");
		// Identical to TUTORIAL_MU_TEXT_0604.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_0904							, "เท่ใช่มั้ยล่ะ?\nลองพยายามต่อไปกันเลย!");
		// Item unlock lines; the bracketed item name in TUTORIAL_MU_TEXT_1002 is literal.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1001							, "ยินดีด้วย! ไอเท็มแรก\nถูกปลดล็อคแล้ว");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1002							, "ไอเท็ม [สตาร์ทแดช]\nเป็นไอเท็มช่วยให้วิ่งได้เร็ว\nเมื่อสตาร์ท");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1003							, "เลือกไอเท็มและลองใช้ดูสิ");
		// Revive tutorial lines; TUTORIAL_MU_TEXT_1102 spans four display lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1101							, "อ้า...อีกนิดเดียวเอง...");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1102							, "แต่ไม่ต้องห่วง\nจะให้โอกาสฟื้นฟูตัวละครนะ\nไปฟื้นฟูตัวละคร\nแล้วผจญภัยดูอีกครั้งสิ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1103							, "ที่จริงต้องใช้ทับทิมนะ\nแต่คราวนี้ให้ใช้ฟรีก่อนแล้วกัน!");
		// Ranking tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1201							, "จากนี้ไปจะสามารถแข่งขัน\nการจัดอันดับกับเพื่อนได้แล้วล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1202							, "หากทำให้ตัวละครเติบโตขึ้น\nคะแนนที่จะได้รับก็จะสูงขึ้นด้วยนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1203							, "ลองพยายามวิ่งทำคะแนนให้ได้\nมากกว่าเพื่อนดูนะ!");
		// Episode mission tutorial lines, mostly two or three lines each.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1301							, "เย้!! ภารกิจเอพิโซดได้เริ่มขึ้นแล้ว!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1302							, "หากทำภารกิจเอพิโซด\nระหว่างวิ่งอยู่สำเร็จ\nจะได้รับของรางวัลล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1303							, "นี่คือภารกิจเอพิโซดธรรมดา");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1304							, "ที่จะได้รับเหรียญ และค่า EXP ล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1305							, "นี่คือภารกิจเอพิโซดถ้วยรางวัล!");
		// The bracketed trophy word is literal and matches WORD_TROPHY.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1306							, "จะได้รับ [ถ้วยรางวัล]\nหากเคลียร์ภารกิจถ้วยรางวัลสำเร็จ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1307							, "หากสะสมถ้วยรางวัลได้มาก\nจะสามารถเปิดเอพิโซดอื่น\nและสเตจที่ถูกล็อคได้นะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1308							, "ดังนั้นหากภารกิจถ้วยรางวัล\nปรากฏขึ้น อย่าลืมไปเคลียร์\nและสะสมกันให้ได้เยอะๆ ล่ะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1309							, "ถ้างั้นไปแชลเลนจ์\nที่ภารกิจเอพิโซดกันเลยมั้ย?");
		// Map tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1401							, "นี่คือหน้าจอแผนที่\nที่จะทำให้สามารถ\nย้ายไปยังเอพิโซดอื่นได้");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1402							, "ในดินแดน LINE\nจะมีเอพิโซดมากมาย");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1403							, "สามารถเข้าไปยังเอพิโซดสวน\nที่ปลดล็อคแล้วได้ตามต้องการ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1404							, "แต่ถ้าถ้วยรางวัลไม่พอ\nจะเข้าเอพิโซดที่ถูกล็อคไว้ไม่ได้นะ ");
		// Material storage tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1501							, "ที่นี่คือที่เก็บวัตถุดิบที่สะสมได้ล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1502							, "สามารถขายวัตถุดิบที่ไม่จำเป็น\nเพื่อเปลี่ยนเป็นเหรียญได้ล่ะ");
		// Ranking detail tutorial; TUTORIAL_MU_TEXT_1603 spans four display lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1601							, "สามารถตรวจสอบคะแนน\nของตัวเองและของเพื่อน\nได้ที่อันดับล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1602							, "เอาล่ะ\nไปตรวจสอบรายละเอียดกันเลย!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1603							, "หากแตะที่คะแนนเพื่อน\nจะสามารถเช็คได้ว่า\nเพื่อนได้รับคะแนนที่ไหน\nและอย่างไรได้");
		// Upgrade tutorial lines. The stat bonuses named here are UP_SCORE_BONUS, UP_CHERRY_BONUS
		// and UP_HP_BONUS, but the words are written out again rather than taken from those keys.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1701							, "หากเลเวลของผู้เล่นเพิ่มขึ้น\nจะสามารถอัพเกรดได้ล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1702							, "การอัพเกรดนั้น\nเป็นโบนัสเพิ่มพลัง\nให้กับตัวละคร ซึ่งจะทำให้\nพลังของตัวละครเพิ่มมากขึ้น");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1703							, "โบนัสคะแนน\nจะทำให้ยิ่งได้รับ\nคะแนนระยะทางมากขึ้น");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1704							, "โบนัสเชอร์รี่\nจะเพิ่มคะแนนให้เมื่อเก็บเชอร์รี่");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1705							, "สุดท้าย\nหากคะแนนโบนัส HP เพิ่มขึ้น\nค่า HP จะเพิ่มขึ้น\nและจะสามารถวิ่งได้ไกลขึ้นนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1706							, "เอาล่ะ! ลองอัพเกรด\nฟังก์ชั่นโบนัสทั้งหมดดูสิ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1707							, "โย่ว! รู้สึกมั้ยว่ามีอะไรแข็งแกร่งขึ้น?\nไม่ว่าจะใช้ตัวละครตัวไหน\nก็จะได้โบนัสเดียวกัน\nช่างคุ้มค่าจริงๆ !");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1708							, "จะอัพเกรดได้ทุกครั้ง\nที่เลเวลเพิ่มขึ้น\nอย่าลืมไปอัพเกรดกันล่ะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1709							, "เอาล่ะ! ลองไปวิ่งกันดูอีกเถอะ!");
		// The bracketed button word in TUTORIAL_MU_TEXT_1802 matches the text of ACTION_GET.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1801							, "เคลียร์ภารกิจเอพิโซดสำเร็จแล้ว!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1802							, "แตะที่ปุ่ม [รับ]\nเพื่อรับรางวัลดูสิ");
		// Trophy tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1901							, "เย้! ได้รับถ้วยรางวัลแล้วล่ะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1902							, "หากสะสม [ถ้วยรางวัล] แล้ว\nจะสามารถปลดล็อคสเตจ\nหรือเอพิโซดอื่นได้ล่ะ");
		// The count 2 is literal text, and the bracketed stage name is written out rather than
		// taken from another key.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_1903							, "ต่อไปคือ [สเตจสวน] ล่ะ\nไปสะสมถ้วยรางวัลที่เหลือ\nอีก 2 ถ้วย ให้ได้ก่อนนะ");
		// Beginner bonus end lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2001							, "เจ๋งไม่เบาเลยหนิ!\nดูเหมือนว่าโบนัสผู้เริ่มเล่น\nจะไม่จำเป็นอีกต่อไปแล้วสินะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2002							, "แต่จะทำให้ใช้\nไอเท็มเริ่มต้นทั้งหมด\nได้แทนแล้วกันนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2003							, "นี่คือของขวัญ!\nลองใช้ตอนตกที่นั่งลำบากดูนะ\nมันอาจช่วยได้เยอะเลย");
		// Stage mode tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2101							, "เย้! ปลดล็อคโหมดสเตจแล้ว\nแชปเตอร์นี้คือ\nปิคนิคในสวนสินะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2102							, "ลองไปที่สเตจแรกกันเลย");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2103							, "ในโหมดสเตจจะเล่นได้เฉพาะ\nตัวละครที่กำหนด");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2104							, "ในสเตจสวนจะเล่นได้เฉพาะ\nโคนี่เท่านั้น");
		// The bracketed word matches the text of ITEM_TYPE_KEY.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2105							, "และก็ต้องใช้ [กุญแจ]\nเพื่อเล่นที่สเตจด้วยล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2106							, "นอกจากนี้ในแต่ละสเตจจะมี\nภารกิจที่ต้องทำให้ได้ด้วย");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2107							, "ลองไปที่สเตจกันดูไหม?");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2201							, "ดีใจด้วย!\nเก่งขึ้นจริงๆ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2202							, "หากเคลียร์สเตจครั้งแรกได้\nจะได้รับรางวัลและถ้วยรางวัลล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2203							, "อย่าลืมไปผจญภัย\nในสเตจที่เหลืออยู่ต่อล่ะ");
		// New episode tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2301							, "เอพิโซดใหม่\nถูกปลดล็อคแล้วล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2302							, "ต่อจากนี้ไปจะสามารถ\nเล่นเอพิโซด [อวกาศ] ได้แล้ว");
		// The bracketed name in this line and the next five matches WORD_THEME_SPACE;
		// TUTORIAL_MU_TEXT_2307 brackets the WORD_THEME_GARDEN text instead.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2303							, "ไปที่ [อวกาศ] กันเลย");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2304							, "ย้ายมาที่ [อวกาศ] แล้ว");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2305							, "ใน [อวกาศ] \nมีหุ่นยนต์มากมายเลยล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2306							, "ที่นี่จะมีอุปสรรค์ที่อันตรายมากกว่า\nที่สวนอีกนะ ระวังตัวด้วย!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2307							, "สามารถแตะที่ปุ่มแผนที่\nเพื่อย้ายกลับไปที่ [สวน] ได้");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2308							, "ไปไล่ตามแซลลี่\nที่ปรากฏตัวใน [อวกาศ] ดูสิ!");
		// Party time tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2401							, "ดูสิ ดูสิ!\nปาร์ตี้ไทม์ถูกปลดล็อคแล้ว!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2402							, "ปาร์ตี้ไทม์คือระบบสำหรับ\nร่วมมือกับเพื่อนทำภารกิจ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2403							, "ปาร์ตี้จะถูกเปิดแบบสุ่ม เมื่อเล่นเอพิโซดไปหลายครั้ง");
		// Four lines. TUTORIAL_MU_TEXT_2502 repeats the last three lines word for word but begins
		// differently.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2404							, "หากเคลียร์ภารกิจมันยากขนาดนั้นล่ะก็\nลองขอความช่วยเหลือจากเพื่อนดูนะ\nหากได้เพื่อนมาช่วย\nอาจเคลียร์ได้ง่ายยิ่งขึ้นล่ะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2405							, "ไปลองทำภารกิจปาร์ตี้กันเลย!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2501							, "ภารกิจโหมดปาร์ตี้นั้น\nสามารถช่วยเหลือกันและกันกับเพื่อนได้\nโดยจะได้รับเหรียญมากขึ้น\nตามผลงานที่ทำได้ในภารกิจ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2502							, "หากภารกิจมันยากขนาดนั้นล่ะก็\nลองขอความช่วยเหลือจากเพื่อนดูนะ\nหากได้เพื่อนมาช่วย\nอาจเคลียร์ได้ง่ายยิ่งขึ้นล่ะ");
		// Party help tutorial lines, mostly two to four lines each.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2601							, "ทำปาร์ตี้คนเดียวให้สำเร็จนั้น\nมันยากใช่มั้ยล่ะ?");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2602							, "ลองเรียกเพื่อนมาช่วยดูสิ!\nอาจจะทำภารกิจสำเร็จ\nได้ง่ายๆ ก็ได้นะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2603							, "และเธอก็ยังสามารถช่วย\nปาร์ตี้ของเพื่อนได้ด้วยนะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2604							, "ปาร์ตี้ของเพื่อน\nจะแสดงให้เห็นที่นี่");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2605							, "หากช่วยปาร์ตี้ของเพื่อน\nจะได้รับคะแนนของขวัญ\nและเหรียญเป็นของรางวัล\nตามคะแนนความทุ่มเทที่ทำได้");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2606							, "ยิ่งเลเวลรางวัล\nในปาร์ตี้ของเพื่อนเพิ่มขึ้นเท่าไหร่\nยิ่งได้รับเหรียญเพิ่มมากยิ่งขึ้นเท่านั้น");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2607							, "ฉะนั้น ลองร่วมมือกับเพื่อน\nทำภารกิจปาร์ตี้ให้สำเร็จเถอะ");
		// Relay slot tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2701							, "ยินดีด้วย!\nสล็อตวิ่งผลัดถูกปลดล็อคแล้วล่ะ!");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2702							, "ลองติดตั้งตัวละคร\nลงในสล็อตวิ่งผลัดสิ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2703							, "สำเร็จ! วิ่งผลัดได้แล้ว");
		// Duplicate-character tutorial lines; the gacha word is in Latin capitals.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2801							, "ได้ตัวละครเดิมซ้ำเหรอ?");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2802							, "ถ้าสุ่ม GACHA ได้ตัวละครซ้ำ\nค่า EXP ของทักษะจะเพิ่มขึ้น");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2803							, "เมื่อค่า EXP ของทักษะเต็ม\nเลเวลทักษะจะเพิ่มขึ้น");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2804							, "สุ่ม GACHA เยอะๆ ทำให้\nตัวละครเก่งขึ้น\nแล้วออกไปวิ่งกันเลย");
		// Badge reward tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2901							, "สามารถรับของรางวัล\nได้จากผลของเหรียญตรานะ");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2902							, "แตะที่เหรียญตราเพื่อรับของรางวัล");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_2903							, "ว้าว! ได้รับรางวัลแล้วล่ะ!\nเช็คของรางวัลได้\nที่กล่องข้อความนะ!");
		// Skill tutorial lines.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_3001							, "ยินดีด้วย!\nทักษะของตัวละครถูกปลดล็อคแล้ว!");
		// The skill counts 3 and 2 in this line and the next are literal text.
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_3002							, "ในแต่ละตัวละคร\nจะมีทักษะทั้งหมด 3 อย่าง");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_3003							, "ซึ่งทักษะที่เพิ่มมาอีก 2 อย่างนั้น\nจะเป็นทักษะอัตโนมัติทั้งหมด");
		AddText(MUTutorialTextType.TUTORIAL_MU_TEXT_3004							, "เมื่อทักษะเพิ่มขึ้น ตัวละครจะแข็งแกร่งขึ้นล่ะ ลองเพิ่มทักษะต่อไปดูนะ");

		// From here keys come from IUTutorialTextType, the third key type this constructor
		// registers. These captions accompany the in-run tutorial.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10001                    , "อ๊ะ! แซลลี่มาแล้ว!\nดูเหมือนว่าเค้าพยายาม\nจะทำให้สวนเละเป็นโจ้ก");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10002                    , "ไล่ตามแซลลี่ไปด้วยกันเถอะ!");
		// Single-line movement instructions.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10003                    , "หลบไปทางขวา");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10004                    , "หลบไปทางซ้าย");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10005                    , "คราวนี้กลิ้งซิ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10006                    , "กระโดดหลบสิ่งกีดขวางก็ได้นะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10007                    , "คราวนี้ลองกระโดด");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10008                    , "กระโดดอีกที");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10009                    , "สิ่งกีดขวางอีกแล้ว กลิ้งซิ!");
		// Two lines explaining how to cancel a jump.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10010					  , "ระหว่างที่กระโดดอยู่\nจะยกเลิกการกระโดดได้แบบนี้");
      	
        // Enemy tutorial lines, several of them spanning three or four lines.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10101                    , "อ๊ะ ดูนั่นสิ! พวกคุรุนี่!");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10102                    , "เพราะว่าคุรุถูกแซลลี่\nปกครองด้วยพลังด้านมืด\nมันเลยต้องเป็นลูกน้อง\nของแซลลี่ไงล่ะ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10103                    , "ลองกลิ้งเพื่อโจมตีดูสิ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10104                    , "เห็นไหม?\nถ้าล้มคุรุได้ HP จะเพิ่มนะ\nแถมยังได้คะแนนด้วยนิดหน่อย");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10105                    , "ทีนี้ลองโจมตีจากด้านข้างดู");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10106                    , "ทีนี้ลองโจมตีจากอีกฟากดู");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10107                    , "ส่วนคุรุที่อยู่กลางอากาศ\nให้กระโดดไปโจมตี!");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10108                    , "สำเร็จแล้ว!\nถ้าเจอคุรุอีก\nก็ลองโจมตีแบบนี้ดูสิ");

        // Fruit and coin tutorial lines.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10201                    , "เดี๋ยวจะอธิบายเรื่องไอเท็มให้ฟังนะ\nนี่คือ [เชอร์รี่] ล่ะ เมื่อทานแล้ว\nจะทำให้ได้รับคะแนนด้วยนะ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10202                    , "นี่คือบลูเบอร์รี่\nซึ่งมีคะแนนสูงกว่าเชอร์รี่อีกนะ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10203                    , "ได้เหรียญมาแล้ว!\nสะสมเหรียญไว้ไปซื้อของกัน");

        // HP tutorial lines.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10301                    , "คราวนี้มาเรียนเรื่อง HP กัน");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10302                    , "นั่นคือ HP ของคุณล่ะ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10303                    , "ซึ่ง HP จะค่อยๆ ลดลงไปขณะวิ่งนะ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10304                    , "เอ๊ะ? มีอะไรขวางทางอยู่");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10305                    , "โอ๊ย! ถ้าชนสิ่งกีดขวางเข้า\nHP จะลดเยอะมาก");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10306                    , "ลองฟื้นพลัง HP\nด้วยโพชั่น HP ดูสิ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10307                    , "เกือบไปแล้ว\nหากพลัง HP หมดไป\nจะวิ่งต่อไม่ได้นะ ระวังหน่อยล่ะ");

        // Skill tutorial lines.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10401                    , "สุดท้ายจะสอนเรื่องทักษะให้");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10402                    , "ตัวละครทุกตัว\nจะมีทักษะเฉพาะตัวอยู่");
        // The counts 50 and 15 are literal text. Any change to the skill's actual numbers has to
        // be made here by hand.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10403                    , "ทักษะของโคนี่ผูกโบคือ\nเพิ่มคะแนน 50 คะแนน\nเมื่อกินเชอร์รี่ครบ 15 ลูก");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10404                    , "สะสมเชอร์รี่\nแล้วลองตรวจสอบทักษะดูสิ!");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10405                    , "เอาล่ะ! วิธีการเล่นพื้นฐาน\nก็ตามที่สอนไปทั้งหมดนั่นแหละ!");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_10406                    , "จากนี้ไปจะเจอของจริงละนะ!\nระวังสิ่งกีดขวาง\nแล้วไปตามล่าแซลลี่กันเลย!");
		
		// Power-up item tutorial lines, each item name paired with one or two explanation lines.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11001                    , "ทีนี้จะสอนเรื่องไอเท็ม\nที่มีประโยชน์กับการวิ่งนะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11002                    , "ไอเท็มมัฟฟินเชอร์รี่");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11003                    , "เชอร์รี่จะเพิ่มขึ้นเป็น 2 เท่าระยะหนึ่ง");
		// The values 2 and 20 are literal text.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11004                    , "คะแนนของดับเบิ้ลเชอร์รี่นั้น\nจะมากกว่าเชอร์รี่ธรรมดา 2 เท่านะ!\nคะแนนจะเพิ่มขึ้น 20 คะแนนล่ะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11005                    , "ไอเท็มเกราะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11006                    , "เกราะจะช่วยป้องกัน\nความเสียหายจากการชน 1 ครั้ง");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11007                    , "หากทำแบบนี้ไม่ว่าจะชน\nสิ่งกีดขวางเท่าไหร่\nก็จะไม่ได้รับความเสียหายอะไรล่ะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11008                    , "ไอเท็มแม่เหล็ก");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11009                    , "แม่เหล็กจะดึงไอเท็มรอบๆ\nมาให้ทั้งหมด");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11010                    , "ทำแบบนี้เพื่อรับไอเท็ม\nที่อยู่ห่างออกไปทั้งหมด");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11011                    , "ไอเท็มคุกกี้");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11012                    , "จะขยายร่างให้ใหญ่และ\nทำลายสิ่งกีดขวางได้ทั้งหมด");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11013                    , "จะได้รับคะแนนเพิ่ม\nหากทำลายสิ่งกีดขวางได้");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11014                    , "ไอเท็มรองเท้าเพิ่มความเร็ว");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11015                    , "พอความเร็วเพิ่มขึ้น\nจะสามารถทำลายสิ่งกีดขวางได้");
		// Four lines with manual breaks.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11016                    , "ไอเท็มนี้จะทำให้ได้รับคะแนน\nทำลายสิ่งกีดขวาง\nและสามารถวิ่งได้ไกลขึ้นด้วย\nยิงปืนนัดเดียวได้นกสองตัวเลยจริงๆ");
		
		// Boss tutorial lines.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11101                    , "อ๊ะ ตรงนั้นมีไอเท็มที่จะช่วย\nให้หาแซลลี่เจอตกอยู่!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11102                    , "ถ้าสะสมไอเท็มแซลลี่ครบ\nจะหาแซลลี่เจอนะ!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11103                    , "เจอตัวแล้ว! แซลลี่!\nถูกพลังความมืดของแว่นกันแดด\nครอบงำอยู่สินะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11104                    , "ใช้มิสไซล์โจมตีใส่แซลลี่\nให้ตาสว่างกันเลย!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11105                    , "คว้ามิสไซล์! แล้วยิงโลด!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11106                    , "เยี่ยมมาก! สำเร็จแล้ว!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11107                    , "มีมิสไซล์อยู่ทางซ้าย\nไปคว้ามาเร็ว!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11108                    , "คราวนี้อยู่ทางขวา!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11109                    , "ระวังนะ! มีสิ่งกีดขวาง!");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11110                    , "ถ้าชนสิ่งกีดขวาง\nที่แซลลี่วางไว้\nจะขยับไม่ได้ชั่วคราว");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11111                    , "สำเร็จ! แซลลี่หนีไป\nเพราะการโจมตีของเธอแล้ว!\nแซลลี่คงไม่มาโจมตีสักระยะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11112                    , "แคปซูลที่แซลลี่ทำตกไว้สินะ\nลองดูสิว่ามีอะไรอยู่ข้างใน");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_11113                    , "อย่าเพิ่งวางใจนะ\nแซลลี่อาจถูกความมืดครอบงำอีก");
		
		// Challenge tutorial lines.
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_12001                    , "แต่นแต๊น!!\nแชลเลนจ์เปิดขึ้นแล้ว");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_12002                    , "เพื่อนของคุณกำลังพยายาม\nไล่ตามแซลลี่อยู่นะ");
		AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_12003                    , "ตีตื้นคะแนนของเพื่อนให้ได้\nด้วยการทำลายสถิติคะแนนกันเถอะ");

        // Stage tutorial lines.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_13001                    , "ก่อนอื่นลองไปเคลียร์\nภารกิจสเตจดู");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_13002                    , "ถ้าเข้าเส้นชัยได้\nจะถือว่าเคลียร์สเตจ");
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_13003                    , "ระวังสิ่งกีดขวางด้วยนะ\nแล้วไปให้ถึงเส้นชัยให้ได้ล่ะ!");

        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_14001                    , "เคลียร์ภารกิจปาร์ตี้\nให้ได้เยอะๆ นะ!");

        // Late item and zone tutorial lines, each registered as one entry under its own key.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_15001                    , "ว้าว!! นั่นเมลอนหนิ!\nเมลอนมีคะแนนสูงกว่าเชอร์รี่\nและบลูเบอร์รี่อีกนะ");

        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_16001                    , "นี่คือสวิตช์! หากเหยียบที่สวิตช์\nไอเท็มที่ซ่อนอยู่จะปรากฏ\nและจะสามารถเปิดประตูได้ด้วยนะ!");

        // The 3 seconds is literal text.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_17001                    , "นี่คือนาฬิกาล่ะ\nหากได้รับไอเท็มนาฬิกา\nจะย้อนเวลาได้ 3 วินาทีนะ!");

        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_18001                    , "นี่คือดอกไม้ไฟล่ะ\nไอเท็มดอกไม้ไฟจะทำลาย\nสิ่งกีดขวางด้านหน้าให้ล่ะ!");

        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_19001                    , "นี่คือลูกกวาด!\nหากตัวละครที่มีสกิลกดใช้เอง\nกินลูกกวาดเข้าไป\nจะใช้ทักษะได้ทันทีเลยล่ะ!");

        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_20001                    , "นี่คือโซนสไลเดอร์!\nเอียงอุปกรณ์เพื่อบังคับ\nตัวละครสิ");

        // One-line version of the skill hint that INGAME_TUTORIAL_MSG_SWIPE_SKILL_TITLE gives over
        // two lines.
        AddText(IUTutorialTextType.TUTORIAL_IU_TEXT_21001                    , "ใช้ทักษะได้โดยแตะไอคอนทักษะ\nหรือแตะหน้าจอ 2 ครั้ง");
	}
}
