/*
 * Builds the Korean text table for the game's UI. The only member is a parameterless constructor
 * that runs the LRLanguage base constructor and then makes one inherited AddText call per key.
 * Each call pairs a key from one of three enum types (TextType, MUTutorialTextType,
 * IUTutorialTextType) with a literal Korean string, so the table is complete as soon as an
 * instance exists. Many values are templates rather than finished text. They carry
 * composite-format slots such as {0}, {1} and {0:00}, Unity rich-text color tags, or embedded \n
 * breaks. Those details have to survive any edit, along with the numbers that are written directly
 * into the text.
 */
using UnityEngine;

/// <summary>
/// Korean language table as an LRLanguage subclass; all of its content is set in the constructor,
/// and it keeps no fields of its own.
/// </summary>
public class LRKorea : LRLanguage
{
	/// <summary>
	/// The explicit base () is the parameterless base constructor, which C# would also call
	/// implicitly; it always runs before the first AddText below, so anything the base constructor
	/// sets up already exists when entries start arriving. Every later statement is one AddText
	/// call, and they run strictly in source order.
	/// </summary>
	public LRKorea() : base ()
	{
		// Item Type
		AddText( TextType.ITEM_TYPE_RUBY, "루비" );
		AddText( TextType.ITEM_TYPE_COIN, "코인" );
		AddText( TextType.ITEM_TYPE_HEART, "하트" );
		AddText( TextType.ITEM_TYPE_NORMAL_GACHA_TICKET, "일반가챠티켓" );
		AddText( TextType.ITEM_TYPE_PREMIUM_GACHA_TICKET, "고급가챠티켓" );
		AddText( TextType.ITEM_TYPE_GIFT_POINT, "선물포인트" );
		// The value stays in Latin letters instead of a Korean word, so this entry reads the same
		// as in other language tables.
		AddText( TextType.ITEM_TYPE_EXP, "EXP" );
		AddText( TextType.ITEM_TYPE_REVIVE_TICKET, "부활티켓" );
		AddText( TextType.ITEM_TYPE_KEY, "열쇠" );
		// This value spells the gacha loanword 가차, while the two ticket entries above use 가챠; a
		// text search for one spelling will miss the other, and the same split recurs in the gacha
		// and tutorial sections below.
		AddText( TextType.ITEM_TYPE_MATERIAL_GACHA_TICKET, "재료가차티켓" );
		
		// Every BOOSTER_ entry ends in the same parenthetical suffix, and that suffix is part of
		// the stored value; any screen that shows one of these keys also shows the suffix, and
		// removing it means editing all seven strings.
		AddText( TextType.BOOSTER_SHIELD, "언리미티드 쉴드(사용 안함)" );
		AddText( TextType.BOOSTER_DOUBLE_EXP, "더블 경험치(사용 안함)" );
		AddText( TextType.BOOSTER_DISTANCE_POINT, "스코어+3(사용 안함)" );
		AddText( TextType.BOOSTER_INCREASE_DURATION, "아이템 타임 업(사용 안함)" );
		AddText( TextType.BOOSTER_BOSS_DOUBLE_ATTACK, "미사일 업그레이드(사용 안함)" );
		AddText( TextType.BOOSTER_COMBO_DURATION, "콤보 타임 업(사용 안함)" );
		AddText( TextType.BOOSTER_START_RUSH, "스타트 대쉬(사용 안함)" );

		// Short verb and status words follow with no slots; ACTION_LOADING keeps its trailing
		// ellipsis as three literal dots rather than a single ellipsis character.
		AddText( TextType.ACTION_GET, "획득" );
		AddText( TextType.ACTION_LOADING, "로딩중..." );

		// The \n splits the guest prompt into two lines at a fixed point; a shorter or longer
		// rewrite may need the break moved to keep the layout balanced.
		AddText( TextType.LINE_GUEST_MESSAGE, "라인으로 로그인하세요!\n친구들과 재미있게 게임을 즐길 수 있어요." );
		AddText( TextType.LINE_GUEST_CANNOT_ASK_HEART, "LINE 로그인 시, 친구들에게 필요한 하트를 요청 할 수 있습니다." );	// 하트 요청할 친구가 있는 경우
		AddText( TextType.LINE_GUEST_CANNOT_SHOW_OFF, "LINE 로그인 시, 친구들에게 나의 기록을 자랑 할 수 있습니다." );		// 자랑하기 팝업에서 사용됨
		AddText( TextType.LINE_GUEST_CANNOT_SHARE, "LINE 로그인 시, 친구들에게 공유 할 수 있습니다." );
		// Push-notification texts contain no line breaks or slots, unlike most popup texts in this
		// table.
		AddText( TextType.PUSH_MESSAGE_HEART_FULL, "하트 충전 완료! 다시 샐리를 찾으러 가요!" );
		AddText( TextType.PUSH_MESSAGE_CHECK_PARTY, "파티가 곧 종료됩니다. 서두르세요!" );

		// Single-word labels begin here; most have no slots, and the time words further down are
		// the exceptions.
		AddText( TextType.WORD_MISSION, "미션" );
		AddText( TextType.WORD_THEME_UNLOCK, "다음 에피소드 해제조건" );
		AddText( TextType.WORD_NEXT_MISSION, "다음 미션" );
		AddText( TextType.WORD_LEVEL_BONUS, "레벨 보너스" );
		AddText( TextType.WORD_BONUS_SCORE, "보너스 스코어" );
		AddText( TextType.WORD_LEVEL_UP_BONUS, "레벨 업 보너스" );
		AddText( TextType.WORD_BGM, "배경음" );
		AddText( TextType.WORD_SOUND_FX, "효과음" );
		AddText( TextType.WORD_PUSH_MESSAGE, "푸쉬 알림" );
		AddText( TextType.WORD_LINE_MESSAGE, "라인 메세지" );
		AddText( TextType.WORD_RANKING, "랭킹" );
		AddText( TextType.WORD_TROPHY, "트로피" );
		AddText( TextType.WORD_RELEASE, "해제" );
		AddText( TextType.WORD_BEST_SCORE, "최고 점수" );
		AddText( TextType.WORD_PAID, "유료" );
		AddText( TextType.WORD_FREE, "무료" );
		AddText( TextType.WORD_PURCHASE_INFO, "구매정보" );
		// WORD_EACH holds only a one-character Korean counting suffix, so it reads correctly only
		// when it comes right after a number.
		AddText( TextType.WORD_EACH, "개" );
		AddText( TextType.WORD_LIMITED, "첫구매" );
		AddText( TextType.WORD_BONUS, "보너스" );
		// WORD_LEFT is the bare word, while WORD_DAY, WORD_HOUR and WORD_MIN each already end with
		// that same word after their {0} slot; for example, formatting WORD_DAY with 3 gives "3일
		// 남음", so adding WORD_LEFT as well would repeat it.
		AddText( TextType.WORD_LEFT, "남음" );
		AddText( TextType.WORD_DAY, "{0}일 남음" );
		AddText( TextType.WORD_HOUR, "{0}시간 남음" );
		AddText( TextType.WORD_MIN, "{0}분 남음" );
		// The rank marker sits only in the postfix; the matching prefix key below is registered
		// with an empty value, so Korean puts nothing before the number.
		AddText( TextType.WORD_PLACE_POSTFIX, "위" );
		AddText( TextType.WORD_CONTEST, "도전!" );
		// string.Empty is registered instead of leaving the key out, so this key has an entry, but
		// its text is empty.
		AddText( TextType.WORD_PLACE_PREFIX, string.Empty );
		// These two labels stay in English and have no space handling; WORD_LV, by contrast, ends
		// in a dot with no trailing space.
		AddText( TextType.WORD_MAX_LEVEL, "MAX LV");
		AddText( TextType.WORD_TODAY, "TODAY");
		AddText( TextType.WORD_ERROR, "에러" );
		AddText( TextType.WORD_LV, "LV." );

		// Character display names are single words; the tutorial texts further down spell some of
		// the same names out literally instead of referring to these keys, so a rename here does
		// not reach them.
		AddText( TextType.WORD_NAME_CONY, "코니" );
		AddText( TextType.WORD_NAME_BROWN, "브라운" );
		AddText( TextType.WORD_NAME_JESSICA, "제시카" );
		AddText( TextType.WORD_NAME_LEONARD, "레너드" );

		// Theme names are also written out literally inside several format-free tutorial lines, so
		// renaming a theme here does not update those lines.
		AddText( TextType.WORD_THEME_GARDEN, "가든");
		AddText( TextType.WORD_THEME_SPACE, "스페이스");
		AddText( TextType.WORD_THEME_WESTERN, "웨스턴");
		AddText( TextType.WORD_THEME_FOREST, "포레스트");

		AddText( TextType.WORD_CHALLENGE_GOAL, "달성량");
	
		// SYMBOL_WAVE holds a single tilde; RA_REWARD_6_TO_10 and RA_RESULT_TERMS write their own
		// literal tilde rather than referring to this key.
		AddText( TextType.SYMBOL_WAVE, "~" );

		// Each "not enough" prompt follows the same two-line shape: the shortage line, then \n,
		// then the question about moving to that currency's shop. KEY_IS_NOT_ENOUGH_WANT_BUY below
		// keeps this pattern but adds a space inside the shop word.
		AddText( TextType.COIN_IS_NOT_ENOUGH_WANT_BUY, "코인이 부족합니다.\n코인상점으로 이동하시겠습니까?" );
		AddText( TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY, "루비가 부족합니다.\n루비상점으로 이동하시겠습니까?" );
		AddText( TextType.WILL_SAVE_CHANGE, "변경 사항을 저장하시겠습니까?" );
		// The value ends with a space after the final period; trailing spaces like this one are
		// stored as-is and count toward the string's length.
		AddText( TextType.SENT_HEART_TO_FRIEND, "하트 보내기 완료!\n보상을 받았습니다. " );
		AddText( TextType.SUCCESS_INVITE_FRIEND, "친구 초대 완료!\n보상은 메시지함으로 전송됩니다." );
		AddText( TextType.HEART_IS_NOT_ENOUGH_WANT_BUY, "하트가 부족합니다.\n하트상점으로 이동하시겠습니까?" );
		AddText( TextType.WILL_USE_CURRENT_CHARACTER, "현재 캐릭터를 선택하시겠습니까?" );
		// {0} takes a name; for example, formatting with "Kim" gives "Kim님에게 하트를 보내면" as the first
		// of three lines, and the value also ends with a trailing space.
		AddText( TextType.SEND_HEART_WILL_GET_GIFT_POINT, "{0}님에게 하트를 보내면\n선물 포인트를 받습니다.\n하트를 보내시겠습니까? "); // 하트 보내기시 
		// The daily limit arrives through {0} instead of being written into the text;
		// FR_MSG_INVITE_ADAY_COUNT_IS_OVER below writes its limit as a literal 30.
		AddText( TextType.SEND_HEART_ALREADY_MAX_TRY_TOMMORROW, "하루에 최대 {0}명에게 하트를 보낼 수 있습니다." );		//하루에 30명 제한 걸리는 경우
		AddText( TextType.NO_MORE_CHARACTER, "캐릭터를 모두 획득했습니다.\n다음 업데이트를 기다려주세요!");
		AddText( TextType.NO_MORE_TREASURE, "더 이상 트레져가 나오지 않아요.\n다음 업데이트 때 만나요.");
		AddText( TextType.THEME_IS_LOCKED, "잠겨있는 에피소드 입니다.");
		AddText( TextType.KEY_IS_NOT_ENOUGH_WANT_BUY, "열쇠가 부족합니다.\n열쇠 상점으로 이동하시겠습니까?" );

		// Error
		AddText( TextType.ERROR_CHECK_NETWORK, "네트워크 상태가 좋지 않습니다." );	// 위치 정보 연동 실패. 파라메타 체크실패등. 
		AddText( TextType.ERROR_NETWORK_RETRY, "네트워크 상태가 좋지 않습니다.\n연결을 재시도 합니다." ); 				// 네트워크 통신 실패, 연결 끊김등
		AddText( TextType.ERROR_RESTART_FOR_SYNC_GAMEINFO, "데이터 동기화를 위해 재시작 합니다." );	// 유저정보, 파티정보가 일치하지 않을경우
		AddText( TextType.ERROR_SEND_HEART_FAIL, "하트 보내기에 실패했습니다. 다시 시도해 주세요." );
		// These four failure keys store identical text; they are separate entries, so changing the
		// wording for one leaves the other three untouched.
		AddText( TextType.ERROR_REQEUST_HEART_FAIL, "메시지 전송에 실패했습니다.\n다시 시도해주세요." );
		AddText( TextType.ERROR_REQEUST_HELP_PARTY_TIME, "메시지 전송에 실패했습니다.\n다시 시도해주세요." );
		AddText( TextType.ERROR_SHOW_OFF_RANK_UP, "메시지 전송에 실패했습니다.\n다시 시도해주세요." );
		AddText( TextType.ERROR_INVITE_FRIEND, "메시지 전송에 실패했습니다.\n다시 시도해주세요." );
		AddText( TextType.ERROR_NETWORK_RETRY_OVER_COUNT, "재시도 횟수를 초과했습니다.\n시작 화면으로 돌아갑니다." );			// 네트워크 재시도 횟수 초과
		AddText( TextType.ERROR_LONGTIME_NO_ACTION, "대기 시간을 초과하여\n시작 화면으로 돌아갑니다." );				// 시간이 너무 오래됨으로 처음에서 다시 시작
		// ERROR_VERIFY_FAIL has the same text as the two session-token errors below, and those
		// three entries must be edited separately to stay alike.
		AddText( TextType.ERROR_VERIFY_FAIL, "인증이 끊겼습니다.\n시작 화면으로 돌아갑니다." );							// 인증 끊어짐
		AddText( TextType.ERROR_LINE_LOGIN_FAIL, "로그인에 실패했습니다." );					// 라인 연결 끊어진 경우 재설정 메시지 이후 팅김.
		AddText( TextType.ERROR_EVENT_TIME_OUT, "이미 종료된 이벤트입니다.\n시작 화면으로 돌아갑니다." ); // 이벤트 종료 후 게임 메뉴 이용 시도시
		// Text shared with ERROR_VERIFY_FAIL and the next key; the Korean comment at the end of
		// the line is not part of the value.
		AddText( TextType.ERROR_SERVER_VALIDATE_SESSION_TOKEN_FAIL, "인증이 끊겼습니다.\n시작 화면으로 돌아갑니다." );	// 감정결과 : 다른 기기에서 로그인 들어와서 끊김.
		AddText( TextType.ERROR_SERVER_VALIDATE_VERIFY_TOKEN, "인증이 끊겼습니다.\n시작 화면으로 돌아갑니다." );	// 감정결과 : 다른 기기에서 로그인 들어와서 끊김.
		// The two reserve/LAN purchase errors end with a trailing space inside the quotes, but the
		// SDK failure message below does not.
		AddText( TextType.ERROR_PURCHASE_LAN_FAIL, "아이템 구매를 진행할 수 없는 상태입니다. " );
		AddText( TextType.ERROR_PURCHASE_RESERVE_FAIL, "아이템 구매를 진행할 수 없습니다. " );
		AddText( TextType.ERROR_PURCHASE_LINE_SDK_FAIL, "아이템 구매를 실패했습니다." );
		
		// Message
		AddText( TextType.MSG_CAN_USE_NEXT_TIME, "다음 단계에서 해제할 수 있습니다." );		// 에코시스템 등급 상이
		AddText( TextType.MSG_NOT_OPENED_CONTENTS, "아직 열리지 않은 컨텐츠 입니다." );
		AddText( TextType.MSG_SHARE_TO_TIMELINE, "타임라인에 공유합니다.\n선물 포인트가 지급됩니다." );
		// This value contains "\n " with a space after the break, so the second line starts with
		// that space.
		AddText( TextType.MSG_SEND_LINE_MSG_TO_FRIEND, "친구에게 LINE 메시지를\n발송합니다. \n선물 포인트가 지급됩니다." );
		AddText( TextType.MSG_LINE_FRIEND_NAME_IS_PROFILE_NAME, "LINE 친구들의 이름은 LINE 프로필에\n설정된 이름으로 표시됩니다." );						// 친구들 현황 전시시
		AddText( TextType.MSG_WRITE_MARKET_REVIEW, "라인러쉬가 재미있다면 별점을 남겨주세요!\n별점을 남기러 가시겠습니까?" );
		// The quit prompt names the game literally inside the string, so this entry holds the
		// title rather than taking it from a slot.
		AddText( TextType.MSG_QUIT_GAME, "LINE RUSH !를 종료하시겠습니까?" );
		

		// Progress Message
		AddText( TextType.MAIN_PROGRESS_MSG_LOGIN_TO_LINE, "LINE에 접속 중 입니다." );				// 게임시작 후 라인에 접속 중 입니다. 
		AddText( TextType.MAIN_PROGRESS_MSG_LOGIN_TO_SERVER, "서버에 접속 중 입니다." );			// 게임시작 후 서버에 접속 중 입니다. 
		AddText( TextType.MAIN_PROGRESS_MSG_GET_USER_INFO, "서버로부터 사용자 정보를 받고 있습니다." );	// 게임시작 후 서버에 유저 정보를 불러오고 있습니다. 
		AddText( TextType.MAIN_PROGRESS_MSG_LOADING_RESOURCE, "게임에 필요한 정보를 받고 있습니다." );	// 게임시작 후 필수 리소스 불러 오고 있습니다. 
		AddText( TextType.MAIN_PROGRESS_MSG_LOADING_TUTORIAL, "튜토리얼을 시작합니다." );			// 게임시작 후 튜토리얼 진행.
		// Each asset-bundle progress key has its own sentence; the last two are the finish and
		// error texts, and none of them takes a percentage or size slot.
		AddText( TextType.MAIN_PROGRESS_ASSETBUNDLE_LIST_LOADING, "리스트를 불러오는 중입니다." );
		AddText( TextType.MAIN_PROGRESS_ASSETBUNDLE_LIST_CHECKING, "리스트를 체크하는 중입니다." );
		AddText( TextType.MAIN_PROGRESS_ASSETBUNDLE_PATCH_DOWN, "추가 리소스를 다운로드 하는 중입니다." );
		AddText( TextType.MAIN_PROGRESS_ASSETBUNDLE_PATCH_LOAD, "리소스를 불러오는 중입니다." );
		AddText( TextType.MAIN_PROGRESS_ASSETBUNDLE_FINISH, "다운로드가 완료되었습니다." );
		AddText( TextType.MAIN_PROGRESS_ASSETBUNDLE_ERROR, "다운로드 중에 에러가 발생했습니다." );

		// Lobby Message
		AddText( TextType.LOBBY_MSG_MAX_LEVEL_REWARD, "최고레벨보상" );
		AddText( TextType.LOBBY_MSG_BADGE_GRADE_UP_REWARD, "축하합니다.\n배지 등급이 상승했습니다." );			// 배지 오른후 배지 보상.
		AddText( TextType.LOBBY_MSG_BADGE_NO_EFFECT, "트로피를 모아서 배지를 업그레이드하세요.\n배지 등급에 따라 추가 보너스를 획득합니다." );			// 배지 등급이 낮을 경우 배지 준비창에서 안내 메시지
		AddText( TextType.LOBBY_MSG_BADGE_GET_REWARD, "배지 보너스로 보상을 받았어요!\n보상은 메시지로 지급됩니다." );			// 배지 준비창에서 안내 메시지
		// This value names two characters in the text itself, so it stays correct only as long as
		// that particular pair is the reward.
		AddText( TextType.LOBBY_MSG_GET_2_CHARACTER, "리틀 레너드와 빨간 장화 제시카를 획득 했습니다." );			// 리틀 레너드 획득 보상.
		AddText( TextType.LOBBY_MSG_TUTORIAL_REWARD, "튜토리얼 보상으로\n코인을 획득 했습니다." );					// 튜토리얼 완료 보상
		// {0} is placed right after the literal "Lv."; formatting with 10 gives "Lv.10에 사용
		// 가능합니다.", with no space between the prefix and the number.
		AddText( TextType.LOBBY_MSG_CONTENT_CAN_USE_AT_LEVEL, "Lv.{0}에 사용 가능합니다." );					// 이런 이유로 사용못함.
		AddText( TextType.LOBBY_MSG_GET_BONUS_BOOSTER_START_DASH, "스타트 대쉬 아이템이 열렸습니다.\n보상으로 스타트 대쉬 아이템을 받았습니다." );				// opendata_row boostergrade_1  오픈
		// The booster names inside this sentence are written out literally, apart from the
		// BOOSTER_ keys, and "부스터 타임 업" does not match the wording of any BOOSTER_ entry above.
		AddText( TextType.LOBBY_MSG_OPEN_BOOSTERS, "미사일 업그레이드, 부스터 타임 업, 체력 보너스 아이템이 열렸습니다." );				// opendata_row boostergrade_2  오픈
		AddText( TextType.LOBBY_MSG_GET_BONUS_END_BEGINNER, "초보자 보너스가 종료되었습니다!\n보상으로 시작 아이템들을 획득했습니다." );				// opendata_row boostergrade_3  오픈
		AddText( TextType.LOBBY_MSG_TROPHY_MISSION_LOCKED, "에피소드 미션 잠김");					// 게임 종료시 트로피 미션 잠김시
		// Two sentences split by \n: first the rule about unclaimed mission rewards, then the exit
		// confirmation.
		AddText( TextType.LOBBY_MSG_MISSION_CLOSE_WITHOUT_GET, "미션 완료 보상을 받지 않으면, 새로운 미션에 도전하실 수 없습니다.\n이대로 나가겠습니까?" );
		 
		// Profile
		AddText( TextType.LOBBY_WORD_RANK, "순위" );					// 이름 밑의 randking
		AddText( TextType.LOBBY_WORD_BEST_SCORE, "최고 기록" );
		AddText( TextType.LOBBY_WORD_BADGE, "배지" );					// 프로필 팝업 배지 타이틀
		AddText( TextType.LOBBY_WORD_TROPHY, "트로피" );					// 프로필 팝업 트로피 타이틀
		
		AddText( TextType.LOBBY_WORD_HIGHSCORE, "최고 기록" );
		// Profile high-score detail labels; none has a slot, so the values shown next to them come
		// from outside these strings.
		AddText( TextType.LOBBY_WORD_HIGHSCORE_CHEERY, "획득 체리" );
		AddText( TextType.LOBBY_WORD_HIGHSCORE_DISTANCE, "이동 거리" );
		AddText( TextType.LOBBY_WORD_USE_CHARACTER, "사용 캐릭터" );
		AddText( TextType.LOBBY_WORD_GIFT_POINT, "선물 포인트" );
		AddText( TextType.LOBBY_WORD_BADGE_LIST, "배지 등급" );

		AddText( TextType.LOBBY_PROFILE_INFO_TITLE, "프로필 도움말" );		// 프로필 상세보기
		// Three-line help text with the last line in parentheses; the \n breaks are part of the
		// value and set where each line ends.
		AddText( TextType.LOBBY_PROFILE_INFO_DESC_BADGE, "매일 배지 보상을 받으세요!\n하루에 한 번, 접속 했을 때 배지 등급에 따른 보상을 드립니다.\n(배지 등급은 트로피를 모아서 올릴 수 있습니다.)" );// 프로필 상세보기
		AddText( TextType.LOBBY_PROFILE_INFO_DESC_TROPHY, "트로피를 모아 새로운 에피소드와 스테이지를 열어 보세요.\n(트로피는 에피소드 미션과 스테이지를 클리어하면 획득할 수 있습니다.)" );// 프로필 상세보기
		// The text uses the Korean loanword 기프트 for gift points, while LOBBY_WORD_GIFT_POINT and
		// other entries use 선물 포인트, so both forms appear in the table.
		AddText( TextType.LOBBY_PROFILE_INFO_DESC_GIFTPOINT, "기프트 포인트를 모아 다양한 선물을 획득하세요.\n(친구에게 하트를 보내거나 친구 파티를 도와주면 기프트 포인트를 모을 수 있습니다.)" );// 프로필 상세보기
		// The bracketed token starting with ! is stored verbatim; the same token appears in
		// QU_DAILY_RESET_TIME, SHOP_KEY_GUIDE and PT_MSG_RESET_TICKET_AT_TIME, so all four must be
		// edited together to keep them alike.
		AddText( TextType.LOBBY_PROFILE_INFO_GUIDE_BADGE, "매일 ![11:00 JP]에 보상이 새로 지급됩니다." );
		
		// Get Popup
		AddText( TextType.GET_POSSIBLE_SPACE, "획득 가능한 장소" );
		// GET_SAME_CHARACTER_GUIDE is registered with an empty value, like WORD_PLACE_PREFIX and
		// EV_SPECIAL_SHOP_GUIDE.
		AddText( TextType.GET_SAME_CHARACTER_GUIDE, string.Empty );
		AddText( TextType.GET_MSG_SAME_EPISODE, "현재 애피소드 입니다." );
		// {0} is followed directly by the particle 로; formatting with the space theme name gives
		// "스페이스로 이동하시겠습니까?".
		AddText( TextType.GET_MSG_MOVE_TO_EPISODE, "{0}로 이동하시겠습니까?" );

		// Upgrade
		AddText( TextType.UP_MSG_UPGRADE, "업그레이드를 통해 능력을 향상시키세요." );
		// The value stays in English even though the key name is spelled with a double M.
		AddText( TextType.UP_MSG_COMMING_SOON, "COMING SOON" );
		AddText( TextType.UP_SCORE_BONUS, "스코어 보너스" );
		AddText( TextType.UP_CHERRY_BONUS, "체리 보너스" );
		AddText( TextType.UP_HP_BONUS, "체력 보너스" );

		// Ranking Pop				                        
		AddText( TextType.RA_REFRESH_TIME, "최고 점수를 달성하여 친구와 경쟁하세요!" );
		AddText( TextType.RA_TROPHY_RANKING_GUIDE, "트로피를 모아서 친구와 경쟁하세요!" );
		// {0} takes the minimum friend count; the Korean trailing comment shows a sample, but only
		// the format argument decides the number displayed.
		AddText( TextType.RA_NEED_FRIEND, "친구가 {0}명 이상이면, 랭킹 경쟁을 통해 매주 보상을 받을 수 있어요!" );	// 친구가 5명이상 이면 보상을 받을 수 있어요!
		// The 200 cap is written into the text, so a change to the cap means editing this string.
		AddText( TextType.RA_SHOW_200, "친구의 랭킹은 200위까지만 표시됩니다." );
		AddText( TextType.RA_REWARD_TITLE, "주간 랭킹 보상" );
		AddText( TextType.RA_REWARD_GUIDE, "순위를 달성하면, 보상을 받을 수 있습니다." );
		AddText( TextType.RA_REWARD_PARTICIPANT, "참여 보상" );
		// The rank range uses literal numbers and a literal tilde with spaces on both sides; the
		// 4th and 5th place labels below are separate fixed strings.
		AddText( TextType.RA_REWARD_6_TO_10, "6위 ~ 10위" );
		AddText( TextType.RA_REWARD_LEFT_GUIDE, "보상 받기까지 {0}" );	// 보상 받기까지 2일 14시간 남음.
		AddText( TextType.RA_REWARD_UPDATING, "업데이트 중입니다." );
		AddText( TextType.RA_REWARD_4TH, "4위" );
		AddText( TextType.RA_REWARD_5TH, "5위" );
		AddText( TextType.RA_RESULT_FINAL_RECORD, "최종 순위" );
		// Two slots around a literal tilde; formatting with "6/1" and "6/7" gives "기간 : 6/1 ~
		// 6/7", and the strings passed in decide how the dates look.
		AddText( TextType.RA_RESULT_TERMS, "기간 : {0} ~ {1}" );
		AddText( TextType.RA_RESULT_REWARD_TITLE, "주간 랭킹 보상" );
		AddText( TextType.RA_RESULT_REWARD_GUIDE, "보상은 메시지함에서 수령할 수 있습니다." );

		// Trophy Pop
		AddText( TextType.TP_MY_TROPHY, "내 트로피" );
		AddText( TextType.TP_HIGHTEST_SCORE, "최고 기록" );
		AddText( TextType.TP_HIGHEST_EPISODE_SCORE, "에피소드 최고 점수" );
		AddText( TextType.TP_EPISODE_MISSION, "에피소드 미션" );
		// Two slots separated by a slash; formatting with 3 and 8 gives "클리어 : 3/8".
		AddText( TextType.TP_EPISODE_STATE, "클리어 : {0}/{1}" );
		AddText( TextType.TP_CLEAR_ALL_EPISODE, "모든 에피소드 미션을 클리어 헀어요." );
		// {0} sits between the total word and the counter suffix; formatting with 12 gives "총 12개
		// 보유".
		AddText( TextType.TP_HAVING, "총 {0}개 보유" );
		AddText( TextType.TP_REWARD_GUIDE, "트로피를 획득했습니다!" );
		// The value keeps a space after {0} before the closing quote, so the formatted result
		// always ends with a space.
		AddText( TextType.TP_REWARD_NEXT_GOAL, "다음목표 : {0} " );
		// {0} is followed by the counter suffix 개 inside the string, so the caller passes only the
		// number; 4 gives "남은 트로피 : 4개".
		AddText( TextType.TP_REWARD_TROPHY_LEFT, "남은 트로피 : {0}개" );
		
		// Treasure
		AddText( TextType.TR_SALE_GUIDE, "판매한 이후에는 복구가 불가능합니다." );
		// The label ends in a colon and has no slot, so the quantity has to be placed after this
		// text rather than inside it.
		AddText( TextType.TR_POSSESION, "보유 수량 :" );
		AddText( TextType.TR_OBTAIN_COIN, "획득 코인" );
		AddText( TextType.TR_COMPLETE_SALE, "판매가 완료 되었습니다." );

		// Theme
		AddText( TextType.TH_MSG_OPEN_THEME, "새로운 에피소드가 열렸어요." );
		// {0} follows the level word with a space; formatting with 5 gives "유저 레벨 5".
		AddText( TextType.TH_MSG_LOCKED_USER_EFFECT, "유저 레벨 {0}" );
		AddText( TextType.TH_MSG_SELECT_BOOSTER, "아이템을 선택하세요." );
		// ST_CHAPTER_LIST_NEED_TROPHY further down stores this same "{0}개 필요" text under a
		// separate key.
		AddText( TextType.TH_MSG_NEED_TROPHY, "{0}개 필요" );
		AddText( TextType.TH_WORD_RANKING, "랭킹" );
		AddText( TextType.TH_WORD_TROPHY, "트로피" );
		AddText( TextType.TH_SELECT_POSSIBLE_TREASURE, "획득 가능한 재료" );
		AddText( TextType.TH_SELECT_POSSIBLE_CHARACTER, "획득 가능한 캐릭터" );
		// {0} is the trophy count; formatting with 20 gives "트로피를 20개를 모으면, 에피소드가 열립니다.".
		AddText( TextType.TH_SELECT_UNLOCK_CONDITION, "트로피를 {0}개를 모으면, 에피소드가 열립니다." );
		// {0} names the place where capsules drop, and the particle 에서 follows it directly.
		AddText( TextType.TH_SELECT_OBTAIN_DESC, "위 보상은 {0}에서 획득하는 캡슐에서 얻을 수 있습니다." );

		// Charactor
		AddText( TextType.CH_POWER, "파워" );
		AddText( TextType.CH_SCORE, "스코어" );
		AddText( TextType.CH_HP, "체력" );
		AddText( TextType.CH_SKILL, "스킬" );
		AddText( TextType.CH_ABILITY, "능력치" );
		AddText( TextType.CH_MORE, "더 보기" );
		AddText( TextType.CH_MAX_GRADE, "최고 스킬" );
		AddText( TextType.CH_MAIN_SKILL, "메인 스킬" );
		AddText( TextType.CH_ADD_SKILL, "추가 스킬" );
		AddText( TextType.CH_LEVEL_UP_DESC, "레벨 업으로 캐릭터를 강화시키세요." );
		// Plain text with no slot; the Korean trailing comment records when it is shown, but
		// nothing in this constructor enforces that.
		AddText( TextType.CH_LEVEL_UP_NEW_SKILL_UNLOCK, "새로운 스킬이 해제됩니다." );	// 추가 스킬 레벨이 2이상일떄
		AddText( TextType.CH_LEVEL_UP_MATERIAL, "레벨 업 재료" );
		// The rich-text color tag wraps only {0}; formatting with 15 gives "레벨
		// <color=#f14c13>15</color>에 새로운" plus the second line, and the color renders only where
		// the Unity text component has rich text enabled.
		AddText( TextType.CH_LEVEL_UP_UNLOCK_NEW_SKILL_AT_LEVEL, "레벨 <color=#f14c13>{0}</color>에 새로운\n스킬이 해제됩니다." );
		AddText( TextType.CH_NOT_ENOUGH_LEVEL_UP_MATERIAL, "레벨 업 재료가 부족합니다.\n재료를 모으러 가시겠습니까?");
		AddText(TextType.CH_INFO_FREE_CHANCE_GUIDE, "체험하기 캐릭터는 기간내 한 번만 플레이 할 수 있어요!");
		
		// Each help text starts with the stat or feature name as its own sentence, then explains
		// it after \n; this layout is the same across all five CH_HELP_DESC entries.
		AddText( TextType.CH_HELP_DESC_STAR, "같은 캐릭터를 모아서 스킬 레벨을 올려보세요.\n별이 하나 씩 추가 될 때 마다 스킬 레벨과 능력치가 상승합니다." );
		AddText( TextType.CH_HELP_DESC_LEVEL, "재료와 코인을 모아서 캐릭터의 레벨을 올려보세요.\n레벨 업을 하면 능력치가 상승하고,\n특정 레벨에서는 새로운 스킬도 얻을 수 있습니다." );
		AddText( TextType.CH_HELP_DESC_HP, "체력입니다.\n체력이 늘어나면 더 오래 달릴 수 있습니다." );
		AddText( TextType.CH_HELP_DESC_POWER, "파워입니다.\n파워가 높을 수록 샐리에게 더 많은 피해를 주고, 장애물과 충돌 시 피해량이 감소합니다." );
		AddText( TextType.CH_HELP_DESC_SCORE, "스코어입니다.\n스코어가 높을 수록 더 많은 점수를 획득합니다." );
		// Same color tag and slot shape as CH_LEVEL_UP_UNLOCK_NEW_SKILL_AT_LEVEL but on a single
		// line; keeping the hex value the same keeps the two highlights alike.
		AddText( TextType.CH_UNLOCK_SKILL_AT_LEVEL, "레벨 <color=#f14c13>{0}</color>에 스킬이 해제됩니다." );
		AddText( TextType.CH_REACH_MAX_STAR, "최고 스킬 레벨입니다." );
		AddText( TextType.CH_REACH_MAX_LEVEL, "최고 레벨 입니다." );
		// {0} takes a skill name followed by a space and the rest of the sentence; an empty
		// argument would leave the result starting with that space.
		AddText( TextType.CH_SKILL_OPENED, "{0} 스킬이 추가되었습니다." );				// 추가 스킬 오픈
		AddText( TextType.CH_SKILL_ALL_OPENED, "모든 스킬이 해제되었습니다." );

		// This four-line prompt has \n after roughly every phrase to fit a narrow popup; the last
		// line is the purchase question.
		AddText( TextType.CH_MSG_OPEN_RELAY_SLOT, "선택한 슬롯을 해제하면\n이어달리기 캐릭터를\n장착할 수 있습니다.\n이어달리기 슬롯을 구매하시겠습니까?" );
		AddText( TextType.CH_AFTER_OPEN_FIRST_SLOT, "첫 번째 슬롯을 먼저 구매하세요." );
		// This text is identical to CH_MSG_FIRST_RELAY_UNLOCK_CONDITION below; {0} takes the
		// level, so each key can show its own number while sharing the wording.
		AddText( TextType.CH_MSG_SECOND_RELAY_UNLOCK_CONDITION, "유저 레벨 {0}이 되면 슬롯을 열 수 있습니다." );
		AddText( TextType.CH_SET_SELECT_SLOT, "장착 슬롯을 선택 해주세요." );
		AddText( TextType.CH_SET_DONE, "장착 되었습니다." );
		AddText( TextType.CH_SET_CANNOT_EQUIPPED_THE_SLOT, "슬롯에 장착할 수 없습니다." );
		AddText( TextType.CH_MSG_OPEN_SLOT_AT_READY_POP, "준비창에서 슬롯을 오픈할 수 있습니다." );
		AddText( TextType.CH_MSG_FIRST_RELAY_UNLOCK_CONDITION, "유저 레벨 {0}이 되면 슬롯을 열 수 있습니다." );

		// The CM_ titles and messages; CM_TITLE_TREASURE shows the materials word, not a word for
		// treasure, in line with the other material labels.
		AddText( TextType.CM_TITLE_CHARACTER, "캐릭터" );					// 캐릭터 타이틀에 사용됨
		AddText( TextType.CM_TITLE_CHARACTER_CHANGE, "캐릭터 교체" );		// 준비화면에서 캐릭터 교체 필요시
		AddText( TextType.CM_TITLE_TREASURE, "재료" );						// 재료 타이틀 
		AddText( TextType.CM_MSG_CHARACER_SELECT_POP, "캐릭터를 선택하세요." );		// 캐릭터 세팅 팝업 메시지 
		AddText( TextType.CM_MSG_TREASURE_SELL_POP, "획득한 재료를 판매할 수 있어요." );	// 트레져 판매 하는 곳
		AddText( TextType.CM_MSG_NOTHING_TREASURE, "보유 중인 재료가 없어요." );				// 가지고 있는 트레져가 없을 경우, 비워놓지 않기 위해 메시지를 출력하기 위해
		AddText( TextType.CM_MSG_NO_SCORE, "기록 없음" );
		// The 50% figure is written into the text, so a change to the relay health rule also needs
		// this string edited.
		AddText( TextType.CM_MSG_TUTORIAL_RELAY_GUIDE, "메인 캐릭터가 더 이상 달릴 수 없을 때,\n이어달리기 캐릭터가 체력 50%의 상태로\n이어서 달립니다." );

		// The rule in parentheses is part of the text itself, not a value computed from game data.
		AddText( TextType.GA_MSG_CHARACTER_GUIDE, "새로운 캐릭터를 획득해 보세요!\n(최고 스킬 레벨의 캐릭터는 더 이상 나오지 않습니다.)" );
		AddText( TextType.GA_MSG_TREASURE_GUIDE, "가차를 통해 새로운 보물을 획득하세요.\n최고 레벨에 도달한 트레져는 가차에서 나오지 않아요." );
		AddText( TextType.GA_MSG_GET_NEW_CHARACTER, "새로운 캐릭터를 획득했어요!" );
		AddText( TextType.GA_MSG_GET_NORMAL_GACHA_TICKET, "일반 가챠 티켓을 획득했습니다." );
		// The confirmation prompts come in pairs: ticket-based prompts have no slot, while the
		// currency-based ones below take the price through {0}.
		AddText( TextType.GA_MSG_WANT_NORMAL_GACHA, "가챠 티켓을 사용하여 일반 가챠를 진행하시겠습니까?" );		// 기간 가챠
		AddText( TextType.GA_MSG_WANT_PREMIUM_GACHA, "가챠 티켓을 사용하여 프리미엄 가챠를 진행하시겠습니까?" );// 유료 가챠
		AddText( TextType.GA_MSG_WANT_MATERIAL_GACHA, "가챠 티켓을 사용하여 재료 가챠를 진행하시겠습니까?" );	// 트레져 가챠
		// {0} takes the coin price and is joined directly to the currency word; formatting with
		// 500 gives "500코인을 사용하여 ...", ending in a trailing space.
		AddText( TextType.GA_MSG_WANT_NORMAL_GACHA_BY_COIN, "{0}코인을 사용하여 일반가차를 진행하시겠습니까? " );	// 기간 캐릭터 가챠
		// Same shape as the coin prompt, but with the ruby price in {0} and no trailing space; the
		// material prompt on the next line has one.
		AddText( TextType.GA_MSG_WANT_PREMIUM_GACHA_BY_RUBY, "{0}루비를 사용하여 프리미엄가차를 진행하시겠습니까?" );	// 유료 캐릭터 가챠
		AddText( TextType.GA_MSG_WANT_MATERIAL_GACHA_BY_RUBY, "{0}루비를 사용하여 재료가차를 진행하시겠습니까? " );	// 트레져 가챠
		
		// GA_TYPE_PREMIUM_GACHA uses the word 고급 while GA_LIST_PREMIUM_GACHA further down uses
		// 프리미엄 for the same kind of gacha.
		AddText( TextType.GA_TYPE_NORMAL_GACHA, "일반 가챠" );
		AddText( TextType.GA_TYPE_PREMIUM_GACHA, "고급 가챠" );
		AddText( TextType.GA_TYPE_MATERIAL_GACHA, "재료 가챠" );
		
		AddText( TextType.GA_RESULT_SKILL_LEVEL, "스킬 레벨" );
		AddText( TextType.GA_RESULT_ALL_CAPACITY, "모든 능력치" );
		AddText( TextType.GA_RESULT_MATERIAL_DESC, "캐릭터 재료를 획득 했어요!" );	// 트레져가 보상으로 나왔을때 사용
		
		// Three bullet lines, each starting with a literal asterisk and separated by \n; there is
		// no slot, so any probability figures are shown elsewhere.
		AddText( TextType.GA_LIST_GUIDE, "*캐릭터 1개를 랜덤으로 획득할 수 있습니다.\n*가챠에서 같은 캐릭터가 나오는 경우도 있습니다.\n*같은 캐릭터를 모으면, 스킬 레벨이 상승합니다." );	// [가챠 확률] 에 사용됨
		AddText( TextType.GA_LIST_TITLE, "가챠 정보" );	// 가챠 확률 타이틀.
		AddText( TextType.GA_LIST_HAVING, "보유중" );	// 보유중
		AddText( TextType.GA_LIST_NORMAL_GACHA, "일반 가챠");						// 일반 가챠
		AddText( TextType.GA_LIST_PREMIUM_GACHA, "프리미엄 가챠");						// 유료 가챠
		AddText( TextType.GA_LIST_MATERIAL_GACHA, "재료 가챠");						// 재료 가챠

		// Friends Pop
		AddText( TextType.FR_MSG_FRIENDS_GUIDE, "트로피를 모아서 친구와 경쟁하세요!" );
		AddText( TextType.FR_MSG_INVITE_GUIDE, "친구를 초대하고 초대 보상을 받으세요!" );
		// {0} is a count followed by the counter suffix; formatting with 2 gives "도착선물 2개".
		AddText( TextType.FR_MSG_GIFTPOP_AMOUNT, "도착선물 {0}개" );
		// The trailing space at the end of this guide text is part of the stored value.
		AddText( TextType.FR_MSG_GIFTPOP_GUIDE, "선물 포인트를 모아 선물 박스를 획득하세요 " );
		AddText( TextType.FR_MSG_NO_GIFT, "획득한 선물이 없습니다.\n친구를 통해 선물 포인트를 획득하세요." );
		AddText( TextType.FR_MSG_OPEN_GIFT, "선물이 도착했어요.\n선물을 열어보세요." );
		AddText( TextType.FR_MSG_RECEIVE_GIFT, "다음 선물을 열어보세요." );
		AddText( TextType.FR_MSG_TOTAL_INVITE, "친구 초대" );
		// Two slots inside literal parentheses; formatting with 3 and 10 gives "(오늘 3/10)".
		AddText( TextType.FR_MSG_TODAY_INVITE_COUNT, "(오늘 {0}/{1})" );
		// {0} is the number of invited friends, followed by the people counter 명.
		AddText( TextType.FR_MSG_INVITE_REWARD_GUIDE, "친구 {0}명을 초대해서 선물을 받았어요!" );
		// {0} takes a friend's display name followed by the honorific suffix, and \n puts the
		// notice about the message on its own line.
		AddText( TextType.FR_MSG_INVITE_FRIEND_TO_GAME, "{0}님을 초대합니다.\nLINE 메시지가 전송됩니다." );
		AddText( TextType.FR_MSG_HEART_DOUBLE_EVENT, "이벤트 기간 동안, 친구 초대 시 하트를 하나 더!" );
		// The daily invite limit of 30 is fixed in this text, with a trailing space, unlike the
		// slot-based heart limit in SEND_HEART_ALREADY_MAX_TRY_TOMMORROW.
		AddText( TextType.FR_MSG_INVITE_ADAY_COUNT_IS_OVER, "하루에 최대 30명만 초대할 수 있습니다. " );
		AddText( TextType.FR_MSG_INVITE_TOTAL_COUNT_IS_OVER, "더 이상 초대 할 수 없습니다." );
		AddText( TextType.FR_MSG_INVITE_NO_FRIENDS, "초대할 LINE 친구가 없습니다." );

		// Stage
		AddText( TextType.ST_ONLY_CAN_USE, "{0}만 사용 가능!");
		AddText( TextType.ST_CAN_OBTAIN_TROPHY, "획득한 트로피");
		// Two slots across three lines: {0} is the chapter and {1} the character, each followed
		// directly by a Korean particle.
		AddText( TextType.ST_NO_HAVE_CHA_MOVE_TO_GACHA, "{0} 챕터는\n{1}만 플레이 할 수 있습니다.\n가챠로 이동하시겠습니까?" );
		AddText( TextType.ST_CHAPTER_LIST_TITLE, "챕터 목록" );
		// The value has a space before \n after the first slot, so the first line of the formatted
		// result ends with that space.
		AddText( TextType.ST_CHAPTER_LIST_TIEM_TITLE, "{0}의 \n{1}" );
		AddText( TextType.ST_CHAPTER_LIST_NEED_TROPHY, "{0}개 필요" );
		AddText( TextType.ST_CHAPTER_LIST_CLEARED, "스테이지 :");
		AddText( TextType.ST_CHAPTER_TROPHY_NAME, "{0} 트로피");
		AddText( TextType.ST_CHAPTER_OPEN_NEW, "새로운 스테이지 챕터가 열렸습니다.");
		// {0} is the ruby count inside the second line; formatting with 5 gives "루비 5개를 보상으로
		// 받았습니다." after the first line.
		AddText( TextType.ST_CHAPTER_CLEAR_MSG, "챕터를 클리어 했습니다.\n루비 {0}개를 보상으로 받았습니다.");
		AddText( TextType.ST_CHAPTER_CLEAR_REWARD_GUIDE, "스테이지를 모두 클리어하고,\n최종 보상을 받으세요!");
		AddText( TextType.ST_CHAPTER_CLEAR_TITLE, "챕터 클리어 보상");

		// Quest
		AddText( TextType.QU_MSG_REWARD_POP_CONGRATURATION, "축하합니다." );
		AddText( TextType.QU_MSG_REWARD_POP_MESSAGE, "보상을 받았습니다." );
		AddText( TextType.QU_GUIDE_DAILY, "일일 미션을 완료하고 경험치와 보상을 받으세요." );
		AddText( TextType.QU_GUIDE_CHALLENGE, "도전 미션을 완료하고 경험치와 보상을 받으세요. " );
		// Shares the bracketed verbatim token with the other daily-reset texts; the 시 after the
		// token is ordinary text in this value.
		AddText( TextType.QU_DAILY_RESET_TIME, "리셋 시간 : 매일 ![11:00 JP]시" );

		// Mail
		AddText( TextType.MAIL_MSG_7DAYS_EXPIRE, "메시지는 10일 간 보관됩니다." );
		AddText( TextType.MAIL_MSG_RECEIVED_ALL, "메시지를 모두 받았습니다." );
		AddText( TextType.MAIL_MSG_NOTING_HAVE, "받은 메시지가 없습니다.");
		// The value contains a space before \n, so the first line ends with a space.
		AddText( TextType.MAIL_MSG_COANNOT_REVCEIVE_HEART, "하트가 이미 가득 차 있어요! \n하트를 사용한 뒤 다시 시도해 주세요." );
		// The display cap of 100 is written into the text and ends with a trailing space.
		AddText( TextType.MAIL_MSG_GUIDE_SHOW_100_ONCE, "메시지는 최대 100개까지 표시됩니다. " );
		AddText( TextType.MAIL_TIME_TEXT_TODAY, "오늘" );
		AddText( TextType.MAIL_TIME_TEXT_YESTERDAY, "어제" );
		// Relative-day label; formatting with 4 gives "4일전", with no space between the number and
		// the suffix.
		AddText( TextType.MAIL_TIME_TEXT_BEFORE_N_DAY, "{0}일전" );
		AddText( TextType.MAIL_TITLE_HEART_REQUEST, "하트를 보내주세요!" );

		// Shop
		AddText( TextType.SHOP_WANT_TO_BUY_RUBY, "루비를 구매하시겠습니까?" );
		AddText( TextType.SHOP_WANT_TO_BUY_COIN, "{0}루비를 사용하여 코인을 구매하시겠습니까?" );
		AddText( TextType.SHOP_WANT_TO_BUY_HEART, "{0}루비를 사용하여 하트를 구매하시겠습니까?" );
		AddText( TextType.SHOP_WANT_TO_BUY_KEY, "{0}루비를 사용하여 열쇠를 구매하시겠습니까?" );
		// Coin-priced key prompt; {0} is the coin amount, and the value ends with a trailing
		// space, unlike the ruby prompts above it.
		AddText( TextType.SHOP_WANT_TO_BUY_KEY_BY_COIN, "{0}코인를 사용하여 열쇠를 구매하시겠습니까? " );
		AddText( TextType.SHOP_BUY_SUCCESS, "구매 완료!" );
		// Two lines, the second holding the same verbatim bracketed token used by the other
		// daily-refill texts.
		AddText( TextType.SHOP_KEY_GUIDE, "열쇠는 스테이지 모드 플레이에 사용됩니다.\n열쇠는 매일 ![11:00 JP]시에 다시 채워집니다." );
		AddText( TextType.SHOP_BTN_REQUST_HEART, "친구에게 요청하기" );
		AddText( TextType.SHOP_BTN_INVITE_FRIEND, "친구 초대하기" );
		AddText( TextType.SHOP_MSG_ASK_HEART_TO_FRIEND, "친구에게 하트를 요청하세요." );
		AddText( TextType.SHOP_MSG_ASKING_HEART_MSG_WILL_SEND, "친구에게 하트를 요청합니다. LINE메시지가 전송됩니다. " );
		// The star characters are part of the text, so the font used to render these shop banners
		// must contain that glyph or it will not appear.
		AddText( TextType.SHOP_MSG_EVENT_RUBY_LIMITED, "★ 첫 구매 시, 보너스 루비 증정! ★" );		// 이벤트중, 루비 상품 3
		AddText( TextType.SHOP_MSG_EVENT_RUBY_BONUS, "★ 보너스 루비 증정 ★" );
		AddText( TextType.SHOP_MSG_EVENT_COIN_BONUS, "★ 보너스 코인 증정 ★" );
		AddText( TextType.SHOP_MSG_EVENT_HEART_BONUS, "★ 하트가 두 배 더! ★" );
		AddText( TextType.SHOP_MSG_EVENT_KEY_BONUS, "★ 열쇠가 두 배 더! ★" );
		// Short suffix without stars, separate from the starred key banner above.
		AddText( TextType.SHOP_MSG_EVENT_KEY_BONUS_DOUBLE_MORE, "두 배 더!" );

		// Party
		AddText( TextType.PT_TITLE_MY_PARTY, "내 파티" );
		AddText( TextType.PT_TITLE_FRIENDS_PARTY, "친구 파티" );
		AddText( TextType.PT_TYPE_PARTY_TIME, "파티타임" );
		AddText( TextType.PT_CONTENT_PARTY_FRIENDS, "도움 친구" );
		AddText( TextType.PT_CONTENT_AVAILABLE_REQUEST, "요청 가능" );
		AddText( TextType.PT_CONTENT_REWARD_CHARACTER, "캐릭터" );
		AddText( TextType.PT_CONTENT_REWARD_TREASURE, "재료" );
		AddText( TextType.PT_CONTENT_PARTY_GOAL, "파티 목표" );
		AddText( TextType.PT_CONTENT_FRIENDSHIP, "친밀도" );
		// {0} is a friend name followed by a space and the honorific, then the word for party.
		AddText( TextType.PT_CONTENT_FRIENDS_PARTY, "{0} 님의 파티" );
		// The percent sign is literal text after the slot; formatting with 42 gives "기여도 : 42%".
		AddText( TextType.PT_CONTENT_HELP_PERCENT, "기여도 : {0}%" );
		AddText( TextType.PT_CONTENT_RESULT_PLAY, "플레이" );
		AddText( TextType.PT_CONTENT_RESULT_PARTY, "기여도" );
		AddText( TextType.PT_CONTENT_RESULT_GIFTPOINT, "선물 포인트" );
		AddText( TextType.PT_CONTENT_MY_PARTY, "내 파티" );
		// A \n splits a two-syllable word pair onto two lines, which suits a narrow badge-style
		// label.
		AddText( TextType.PT_CONTENT_POSSIBLE_REWARD, "획득\n가능" );
		AddText( TextType.PT_CONTENT_REWARD_LEVEL, "보상 레벨" );
		AddText( TextType.PT_CONTENT_TODAY_LEFT_COUNT, "도움 기회" );
		AddText( TextType.PT_CONTENT_MY_RECORD, "내 기록" );
		// The value contains a double space before the rank word; PT_MSG_PARTY_FRIENDS_DESC below
		// has nearly the same text with single spacing.
		AddText( TextType.PT_CONTENT_FRIEND_PARTICIPATED_RANKING, "내 파티에 참여한 친구들의  순위" );
		AddText( TextType.PT_MSG_KEEP_RUNNING, "에피소드를 플레이하다 보면\n파티가 열린답니다." );	// 준비전에 안내 메시지
		AddText( TextType.PT_MSG_SECRET_PARTY_WILL_OPEN, "특별한 보상이 기다리고 있어요!" );	// 준비전에 안내 메시지
		AddText( TextType.PT_MSG_REQUEST_DESC, "친구에게 도움을 요청하세요." );
		AddText( TextType.PT_MSG_PARTY_FRIENDS_DESC, "내 파티에 참여한 친구들의 순위" );
		AddText( TextType.PT_MSG_HELPLIST_DESC, "친구 파티에 참여하면 코인과 선물 포인트를 얻을 수 있어요!" );
		AddText( TextType.PT_MSG_REWARD_DESC, "내 파티를 클리어하면 황금 캡슐을!\n실패해도 일반 캡슐을 받습니다" );
		// The limit of 10 requests is fixed in the text, as is the limit of 5 thank-you messages a
		// few lines below.
		AddText( TextType.PT_MSG_REQUEST_CAN_BE_UPTO_10, "도움은 최대 10명에게 요청할 수 있습니다." );
		AddText( TextType.PT_MSG_NO_JOIN_FRIENDS, "참여한 친구가 없습니다." );
		AddText( TextType.PT_MSG_REQUEST_HELP, "도움을 요청했습니다." );
		AddText( TextType.PT_MSG_TIMEOVER, "시간 초과" );
		AddText( TextType.PT_MSG_PARTY_IS_NOT_POSSIBLE, "이미 참여했거나, 완료된 파티입니다." );
		AddText( TextType.PT_MSG_ASK_REQUEST, "아직 도와준 친구가 없어요...\n요청 버튼을 눌러서 친구들에게 도움을 요청하세요!" );
		AddText( TextType.PT_MSG_CAN_SEND_5_THANK_MSG, "최대 5명에게 감사 메시지를 보낼 수 있습니다." );
		AddText( TextType.PT_MSG_SEND_THANK_MSG_GET_GIFT_POINT, "도움을 준 친구에게 감사의 마음을 표현하세요!\n(감사 메시지와 함께 선물 포인트가 전송됩니다.)" );
		// Another use of the verbatim bracketed refill token, followed by the ordinary character
		// 시.
		AddText( TextType.PT_MSG_RESET_TICKET_AT_TIME, "도움 기회는 매일 ![11:00 JP]시에 다시 채워집니다." );
		AddText( TextType.PT_MSG_RECHARGE_TICKET, "도움 기회를 다시 채우시겠습니까?" );
		AddText( TextType.PT_MSG_RESET_MYPARTY_TICKET, "내 파티를 바로 플레이하시겠습니까?" );
		AddText( TextType.PT_MSG_DONE_REQUEST_GET_GIFT_POINT, "친구에게 요청 완료!\n기프트 포인트를 받았습니다." );

		// Party Tutorial
		AddText( TextType.PT_TUTORIAL_MSG_MYPARTY_TITLE, "파티타임은 친구와 협력하여,\n파티미션을 완료하는 모드입니다." );
		AddText( TextType.PT_TUTORIAL_MSG_MYPARTY_DESC, "친구와 함께 파티미션을 완료하세요!" );
		AddText( TextType.PT_TUTORIAL_MSG_MYPARTY_BTN_REQUEST, "[요청]을 통해, 친구에게 도움을 요청하세요!" );
		AddText( TextType.PT_TUTORIAL_MSG_FRIENDSPARTY_TITLE, "친구 파티를 도와주세요!" );
		// Three lines where the second sentence begins after \n with a conjunction; this entry has
		// no space between the last argument and the closing parenthesis.
		AddText( TextType.PT_TUTORIAL_MSG_FRIENDSPARTY_DESC, "친구의 파티 미션을 도와주면,\n코인 보상과 기프트 포인트를 얻을 수 있습니다.\n그리고 친구가 파티 감사 메시지를 보낼 지도 몰라요.");
		AddText( TextType.PT_TUTORIAL_MSG_BTN_PLAY, "버튼을 누르면 플레이 할 수 있어요!" );

		// Party event
		AddText( TextType.PT_MSG_EVENT_MY_PARTY_SALE, "★ 내 파티 20% 할인! ★" );	
		AddText( TextType.PT_MSG_EVENT_FRIENDS_PARTY_SALE, "★ 도움기회 할인! ★" );	


		// Event
		AddText( TextType.EV_ATTEND_GUIDE, "매일 매일 출석 체크하고 다양한 선물을 받으세요~!" );
		AddText( TextType.EV_ATTEND_EVENT_TIME, "이벤트 기간 : " );
		AddText( TextType.EV_WEEKLY_RANKING_GUIDE, "주간 랭킹 보상" );
		AddText( TextType.EV_WEEKLY_RANKING_EPISODE_TITLE, "에피소드 랭킹" );
		// The stamp count of 5 is fixed in both coupon guides, and the two strings differ only in
		// the gacha name.
		AddText( TextType.EV_GACHA_COUPON_NORMAL_GUIDE, "일반 가챠 1회 마다, 도장이 하나씩 찍혀요!\n5개의 도장을 모두 모으면,\n일반 가챠 티켓을 무료로 받을 수 있어요!" );
		AddText( TextType.EV_GACHA_COUPON_PREMIUM_GUIDE, "프리미엄 가챠 1회 마다, 도장이 하나씩 찍혀요!\n5개의 도장을 모두 모으면,\n프리미엄 가챠 티켓을 무료로 받을 수 있어요!" );
		AddText( TextType.EV_GACHA_COUPON_REWARD_POP_MESSAGE, "가챠 쿠폰 도장 이벤트 보상을 받았어요!\n메시지함에서 확인하세요!" );
		AddText( TextType.EV_SPECIAL_HEART_SHOP_DESC, "무제한 하트 아이템을 구매하면,\n정해진 시간 동안, 하트를 사용하지 않고\n에피소드를 무제한으로 이용할 수 있어요!" );
		AddText( TextType.EV_SPECIAL_KEY_SHOP_DESC, "무제한 열쇠 아이템을 구매하면,\n정해진 시간 동안, 열쇠를 사용하지 않고\n스테이지를 무제한으로 이용할 수 있어요!" );
		// EV_SPECIAL_SHOP_GUIDE is registered as empty text, so this key resolves to no visible
		// words.
		AddText( TextType.EV_SPECIAL_SHOP_GUIDE, string.Empty );
		// {0} is the ruby price on the second line; the note in parentheses runs over the last two
		// lines through \n.
		AddText( TextType.EV_SPECIAL_HEART_BUY_MESSAGE, "무제한 하트 아이템이 즉시 적용됩니다.\n{0}루비를 사용하여 구매하시겠습니까?\n(현재 보유 중인 하트는\n소진되지 않습니다.)" );
		AddText( TextType.EV_SPECIAL_KEY_BUY_MESSAGE, "무제한 열쇠 아이템이 즉시 적용됩니다.\n{0}루비를 사용하여 구매하시겠습니까?\n(현재 보유 중인 열쇠는\n소진되지 않습니다.)" );
		AddText( TextType.EV_SPECIAL_ALREADY_USING, "이미 무제한 아이템을 사용 중입니다.\n사용 시간이 종료되면, 다시 이용해 주세요." );
		// The value starts with a space, so placing it straight after a number gives a spaced
		// unit; 30 followed by this text reads "30 min".
		AddText( TextType.EV_SPECIAL_WORD_MIN, " min" );
		// Two slots: {0} is an episode name placed right after the comma with no space, and {1} is
		// a percentage; 20 in {1} gives "코인 획득량이 20% 더 증가합니다." on the second line.
		AddText( TextType.EV_BUFF_MSG_EPISODE_COIN_UP, "이벤트 기간 동안,{0} 에피소드에서\n코인 획득량이 {1}% 더 증가합니다." );
		// A single {0} carries the percentage; formatting with 10 gives "...코인 획득량이 10% 더 증가합니다."
		// on the second line.
		AddText( TextType.EV_BUFF_MSG_PARTY_COIN_UP, "이벤트 기간 동안 파티타임 플레이 시,\n코인 획득량이 {0}% 더 증가합니다." );
		AddText( TextType.EV_BUFF_MSG_REVIVE_SALE, "이벤트 기간 동안, 부활 가격이 {0}% 할인됩니다." );

		AddText( TextType.EV_CONNECTION_MESSAGE, "접속 보상을 받았어요!\n메시지함에서 확인하세요!" );
		// The reward amount of 50 rubies is written into this four-line text instead of taken from
		// a slot.
		AddText( TextType.EV_OPEN_EVENT_WESTERN, "축하합니다.\n출시기념! 웨스턴 오픈 이벤트\n보상으로 50루비를 받았습니다.\n메시지함에서 확인하세요!" );
		AddText( TextType.EV_NOTICS_EVENT_DONT_SHOW_TODAY, "오늘 더 이상 안보기" );
		
		// The level limit 7 is fixed in the text, so a change to the beginner-bonus range needs
		// this string edited.
		AddText( TextType.EV_BEGINNER_INFO_GUIDE, "초심자 분들에게 제공되는 보너스에요.\nLv.7까지 효과가 유지됩니다." );

		// Beginner-bonus title and description pairs follow, each as two separate keys with no
		// slots.
		AddText( TextType.EV_BEGINNER_INFO_SHIELD_TITLE, "초보자의 보호막" );
		AddText( TextType.EV_BEGINNER_INFO_SHIELD_DESC, "충돌 시 피해를 1회 막아 줍니다." );

		AddText( TextType.EV_BEGINNER_INFO_HEART_TITLE, "하트 무료 회복" );
		AddText( TextType.EV_BEGINNER_INFO_HEART_DESC, "하루에 한 번, 하트를 무료로 채워줍니다." );
	
		AddText( TextType.EV_BEGINNER_INFO_DAMAGE_TITLE, "피해량 감소" );
		AddText( TextType.EV_BEGINNER_INFO_DAMAGE_DESC, "충돌 시 피해량이 소폭 감소됩니다." );

		AddText( TextType.EV_BEGINNER_NOTICS_ACTIVATE_DESC, "초심자를 위한 보너스에요.\n게임에 익숙해 질 때까지\n다양한 혜택을 받을 수 있어요!" );
		// The value ends with a space after the last sentence, so its last line carries a trailing
		// space.
		AddText( TextType.EV_BEGINNER_NOTICS_HEART_RECHARGE_DESC, "이런~! 하트가 부족하네요!\n초심자 보너스는 하루에 한 번 하트를\n무료로 채워드려요. " );
		AddText( TextType.EV_CHALLENGE_DESC, "이벤트 기한 내에 보상을 수령하지 않으면,\n보상이 자동 소멸 됩니다." );
		AddText( TextType.EV_CHALLENGE_REWARD_DESC, "축하합니다! 보상을 받았어요!" );
		// The color tag here uses a different hex than the #f14c13 used elsewhere; {0} takes a
		// character name and sits inside the tag, so only the name is colored.
		AddText( TextType.EV_CHALLENGE_CHARACTER_DESC, "<color=#EE4D24>{0}</color>만 이벤트에 참여할 수 있어요!" );
		AddText( TextType.EV_CHALLENGE_CHARACTER_ALL_DESC, "모든 캐릭터로 참여할 수 있어요!" );
		// Same tag and color as the character variant, wrapping the episode name in {0}.
		AddText( TextType.EV_CHALLENGE_THEME_DESC, "<color=#EE4D24>{0}</color> 에피소드에서만 참여할 수 있어요!" );
		AddText( TextType.EV_CHALLENGE_THEME_ALL_DESC, "모든 에피소드에서 참여할 수 있어요!" );
		AddText( TextType.EV_CHALLENGE_CLEAR_ALL, "목표를 모두 달성했어요!" );
		// InGame
		AddText( TextType.INGAME_WORD_REWARD, "보상" );
		// In-game result labels; INGAME_WORD_TROPHY_LOCK has the same text as
		// LOBBY_MSG_TROPHY_MISSION_LOCKED.
		AddText( TextType.INGAME_WORD_COLLECTED, "획득한 코인" );
		AddText( TextType.INGAME_WORD_CONTRIBUTION_PERCENT, "기여도%" );
		AddText( TextType.INGAME_WORD_GIFT_POINT, "기프트 포인트" );
		AddText( TextType.INGAME_WORD_MY_ACHIEVEMENT, "내 기여도" );
		AddText( TextType.INGAME_WORD_TROPHY_LOCK, "에피소드 미션 잠김");
		AddText( TextType.INGAME_WORD_COMPLETE, "완료" );
		AddText( TextType.INGAME_WORD_STAGE_REWARD, "최초 클리어 보상" );
		AddText( TextType.INGAME_WORD_STAGE_RETRY_REWARD, "재도전 클리어 보상" );
		AddText( TextType.INGAME_WORD_STAGE_MISSION_POP_TITLE, "스테이지 미션" );
		// The format item {0:00} pads the stage number to two digits; 7 gives "스테이지 07" and 12
		// gives "스테이지 12".
		AddText( TextType.INGAME_WORD_STAGE_TITLE, "스테이지 {0:00}" );
		AddText( TextType.INGAME_WORD_EPISODE_MSSION_TITLE, "에피소드 미션" );
		AddText( TextType.INGAME_WORD_EPISODE_MSSION_ALLCLEAR, "모든 에피소드 미션을 클리어 했어요!" );
		AddText( TextType.INGAME_WORD_SALLY_REWARD_TITLE, "클리어 보상" );
		// A literal plus sign and space come before the label, and the percent sign follows {0};
		// formatting with 15 gives "+ 타임 보너스 15%".
		AddText( TextType.INGAME_WORD_SALLY_TIME_BONUS, "+ 타임 보너스 {0}%" );
		AddText( TextType.INGAME_MSG_RESULT_LEVELUP_GUIDE, "레벨 업 보상을 획득했습니다." );
		AddText( TextType.INGAME_MSG_RESULT_RANKUP_GUIDE, "친구들에게 자랑하고 선물 포인트 보상을 받으세요." );
		AddText( TextType.INGAME_MSG_RESULT_PARTY_OPEN, "새로운 파티가 열렸습니다." );
		AddText( TextType.INGAME_MSG_RESULT_COMPELTED_TROPHY, "완료된 트로피 미션이 있습니다.\n트로피를 획득하세요!" );
		AddText( TextType.INGAME_MSG_RESULT_NOTHING_REWARD, "획득한 캡슐이 없습니다." );
		// Three-line notice; each \n falls inside a sentence, so the breaks were placed for line
		// length, not grammar.
		AddText( TextType.INGAME_MSG_RESULT_BEGINNER_END, "실력이 많이 늘었네요! 지금부터\n비기너 모드를 종료합니다. 앞으로는\n한번만 충돌해도 게임이 끝나니 조심하세요!" );
		AddText( TextType.INGAME_MSG_RESULT_OPEN_CHARACTER, "잘했어요! 이번엔 새로운 캐릭터를\n만나러 가볼까요?" );	// 게임 결과 화면에서 캐릭터를 오픈하는 경우
		AddText( TextType.INGAME_MSG_RESULT_OPEN_TREASURE, "앗! 이것은? 트레져 가차 티켓이군요.\n티켓으로 트레져를 무료로 뽑을 수\n있어요. 로비로 돌아가 봅시다." );	// 게임 결과 화면에서 트레져가 나오는 경우
		AddText( TextType.INGAME_MSG_RESULT_OPEN_CAPSULE, "캡슐을 터치해서 열어보세요." );	//게임 결과 화면에서 캡슐 오픈 해야하는 경우
		// The 75% figure is fixed in the text, and INGAME_MSG_CONTINUE_COMMON_CHARACTER_ENERGE
		// below repeats it without the main-character wording.
		AddText( TextType.INGAME_MSG_REVIVE_DEFAULT, "메인 캐릭터의 체력을 75% 회복하여 부활하시겠습니까?" );	// 부활시 나오는 기본 메시지.
		AddText( TextType.INGAME_MSG_REVIVE_POSION, "체력 물약이 가까이에 있어요!" );	// 부활시 회복 물약이 가까불때
		AddText( TextType.INGAME_MSG_REVIVE_WEEK_RECORD, "최고 점수를 갱신할 수 있는 기회에요!" );	// 부활시 최고 점수를 갱신할 수 있는 상황
		AddText( TextType.INGAME_MSG_REVIVE_RANK_UP, "친구를 추월할 수 있는 기회에요!" );	// 부활시 친구의 최고점수를 넘을 수 있는 경우
		AddText( TextType.INGAME_MSG_REVIVE_MY_BEST, "역대 최고 점수를 달성할 수 있는 기회에요!" );	// 부활시 자신의 최고점수를 넘을 수 있는 경우
		AddText( TextType.INGAME_MSG_REVIVE_TROPHY, "조금만 더하면 트로피가 눈 앞인데…" );	// 부활시 트로피를 얻을 수 있는 경우
		AddText( TextType.INGAME_MSG_RELAY, "이어달리기 캐릭터로\n주행을 계속 하시겠습니까?" );	// 이어달리기 가능 여부 확인
		AddText( TextType.INGAME_MSG_RESULT_STAGE_PAUSE_FAIL, "게임을 포기했습니다." );	// 스테이지 실패 사유 - 포기
		AddText( TextType.INGAME_MSG_RESULT_STAGE_NORMAL_FAIL, "게이트에 도달하지 못했습니다." );	// 스테이지 실패 사유 - 미션 매칭 실패(Stage-Normal)
		AddText( TextType.INGAME_MSG_RESULT_STAGE_BOSS_FAIL, "샐리전을 클리어하지 못했습니다." );	// 스테이지 실패 사유 - Fail condition boss failed
		AddText( TextType.INGAME_MSG_RESULT_STAGE_TIME_FAIL, "시간 내에 도착하지 못했습니다." );	// 스테이지 실패 사유 - Fail condition time out
		AddText( TextType.INGAME_MSG_REWARD_TROPHY_STAGE, "스테이지 클리어 보상으로 트로피를 받았어요!");
		// The text has no space after the comma inside it, and
		// INGAME_MSG_CONTINUE_STAGE_MISSION_COMPLETE below has one; both are stored exactly as
		// written.
		AddText( TextType.INGAME_MSG_CONTINUE_STAGE_MISSION_FAIL, "부활 찬스! 조금만 더 하면,스테이지를 클리어할 수 있어요!" );
		AddText( TextType.INGAME_MSG_CONTINUE_STAGE_MISSION_COMPLETE, "부활 찬스! 조금만 더 가면 게이트까지 도착 할 수 있어요!" );
		AddText( TextType.INGAME_MSG_CONTINUE_PARTYTIME, "조금만 더 달려서 파티 기여도를 높이세요!" );
		AddText( TextType.INGAME_MSG_CONTINUE_COMMON_CHARACTER_ENERGE, "체력을 75% 회복하여 부활하시겠습니까?" );
		AddText( TextType.INGAME_MSG_BOSS_ATTACK, "미사일을 획득하여 샐리를 공격하세요!" );

		// Swipe tutorial texts; each direction has its own key, and the bottom swipe also has a
		// two-line sub text.
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_TITLE, "화면을 상하좌우로 밀어서 캐릭터를 움직일 수 있습니다." );
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_TOP, "위로 올리면 점프!" );
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_LEFT, "왼쪽으로 이동" );
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_RIGHT, "오른쪽으로 이동" );
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_BOTTOM, "아래로 내리면 구르기!" );
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_BOTTOM_SUB, "마크된 장애물은 구르기로\n파괴 할 수 있어요." );
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_SALLY_TIME, "주어진 시간 안에 클리어하세요!" );
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_SALLY_ATTACK, "미사일을 획득하면\n샐리를 공격할 수 있어요!" );
		// Two-line instruction giving both ways of using a skill;
		// IUTutorialTextType.TUTORIAL_IU_TEXT_21001 at the end says the same thing in a different
		// tone.
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_SKILL_TITLE, "스킬 사용 조건이 충족되면 스킬 아이콘을 터치하거나\n화면을 두 번 탭하여 스킬을 사용할 수 있습니다." );
		// The color tag wraps a literal word rather than a slot, so the highlighted word is fixed
		// text.
		AddText( TextType.INGAME_TUTORIAL_MSG_SWIPE_SKILL_TOUCH, "스킬 아이콘이 반짝이면,\n<color=#f14c13>터치</color>해서 사용할 수 있어요!" );

		AddText( TextType.INGAME_EVENT_CONTINUE_SALE, "부활 할인 이벤트 진행중" );
		// The exception in parentheses is on the third line; the \n breaks split this notice into
		// three lines.
		AddText( TextType.INGAME_EVENT_FREE_CHARACTER_RESULT, "체험하기 캐릭터로 기록한 점수와\n획득한 캡슐은 반영되지 않습니다.\n(단, 획득한 코인은 반영됩니다.)" );

		// From here the keys come from MUTutorialTextType, not TextType; they are registered in
		// ascending suffix order, in blocks whose suffixes share leading digits.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0001, "게임이 끝나면\n이렇게 점수가 결산돼." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0002, "획득한 코인도\n확인할 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0003, "또, 달린 거리에 따라\n경험치도 얻을 수 있어." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0101, "여기는 가든 로비야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0102, "옆에 있는 [스타트 표지판]을\n누르면 다시 달릴 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0103, "여기는 [준비 화면]이야.\n캐릭터를 바꾸거나\n아이템을 구매 할 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0104, "지금은 기능이 모두 잠겨있네..\n일단 계속 플레이해봐!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0201, "오!! 캡슐에서 뭔가 나왔어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0202, "이건 [재료]라고 하는 건데, \n캐릭터를 레벨 업 하기 위해\n꼭 필요해." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0501, "여기까지 잘 따라왔으니\n선물을 하나 줄게." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0502, "이 [가챠 티켓]으로\n새로운 캐릭터를 뽑아보자!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0601, "여기는 캐릭터와 재료를\n뽑을 수 있는 곳이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0602, "티켓을 한번 사용해볼까?" );
		// Square brackets mark a name inside the spoken line; the brackets are literal characters,
		// not format syntax, so they display as written.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0603, "와아~!! \n[기사 브라운]을 얻었어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0604, "어떤 캐릭터인지\n자세히 살펴보자!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0701, "이곳은 가지고 있는\n캐릭터들을 확인 할 수 있는 곳이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0702, "그럼 새 캐릭터를\n한 번 살펴볼까?" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0703, "짜잔~!\n여기선 캐릭터의 능력을\n상세 하게 살펴볼 수 있어." );
		// Two character names are written directly in this line, so they do not follow changes to
		// the WORD_NAME_ entries.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0704, "이건 캐릭터 등급이야.\n기사 브라운은 리본 코니 보다\n높은 레어 등급이야!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0705, "스킬도 확인할 수 있어.\n기사 브라운은 방패 스킬을\n가지고 있어!" );
		
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0706, "참고로 캐릭터를 레벨 업\n하기 위해서는 재료와 코인이\n필요해." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0707, "마침 재료와 코인이\n모였으니까 레벨 업을\n해보자!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0708, "야호!\n기사 브라운이\n더 강해졌어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0709, "이제 체력이 높아져서\n더 오래 플레이할 수\n있어!" );
		// Starts with a comma after the first word and ends with a comma, so this line reads as
		// the first half of a sentence that the next key continues.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0710, "그리고,\n 파워가 강해져서\n샐리에게 더 많은\n피해를 줄 수 있고," );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0711, "스코어도 올라가서\n점수를 더 많이 얻을 수 있어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0712, "그럼 기사브라운으로\n한 번 플레이해보자!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0801, "캐릭터 교체는\n[준비 화면]에서 할 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0802, "교체 버튼을 눌러서\n캐릭터를 바꾸자!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0803, "기사브라운을 선택해줘" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0804, "짜잔! 캐릭터 교체 완료!\n캐릭터는 이렇게 교체할 수 있어." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0901, "앗, 새로운 모드들이 생겼어!\n하지만 지금 당장은 갈 수 없어..." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0902, "트로피를 모으거나,\n레벨이 오르면 갈 수 있을거야." );
		// The text contains "\n " with a space after the break, so the last line starts with a
		// space.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0903, "응원의 의미로 \n내가 한 동안 [초보자 보너스]로\n 보호해 줄게" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_0904, "이제 조금 안심이지?\n이제 열심히 실력을 키워봐!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1001, "축하해~!\n첫 번째 아이템이 열렸어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1002, "[스타트 대쉬]는 시작 할 때\n 빠르게 질주할 수 있게 하는\n아이템이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1003, "아이템을 누르면\n사용할 수 있어. \n한 번 사용해봐!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1101, "윽! \n 조금만 더 하면 되는데…" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1102, "하지만 괜찮아!\n다행히 부활 찬스를 얻었어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1103, "원래 부활을 하려면\n루비가 필요한데,\n 이번엔 무료로 이용할\n기회를 줄게." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1201, "이제 부터 친구들과\n랭킹 경쟁을 할 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1202, "캐릭터를 성장시키면 \n더 높은 점수를 얻을 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1203, "열심히 달려서 친구보다\n더 높은 점수를 달성해봐!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1301, "와~! 에피소드 미션이\n드디어 시작됐어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1302, "앞으로 에피소드 미션을\n클리어하면 보상을 받을 수 있어" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1303, "이건 일반 에피소드 미션인데," );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1304, "코인과 경험치를\n보상으로 받는 미션이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1305, "그리고\n이건 트로피 미션이야!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1306, "트로피 미션을 클리어하면\n[트로피] 라는 것을 얻을 수 있어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1307, "트로피를 모으면\n잠겨 있는 에피소드나,\n스테이지를 열 수 있어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1308, "그러니까 트로피 미션은\n 꼭 클리어해서 모으는게 \n좋아!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1309, "그럼, 에피소드 미션에\n한 번 도전해봐~!" );

		// Two separate color tags in one value, each opened and closed around its own phrase;
		// every tag that is opened is also closed, which Unity rich text needs to render the
		// colors.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1401, "여기는 다른<color=#f14c13>에피소드</color>로\n이동할 수 있는 <color=#f14c13>[맵 화면]</color>이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1402, "라인 랜드에는\n다양한 <color=#f14c13>에피소드</color>가 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1403, "가든 에피소드는\n자유롭게 들어 갈 수 있어." );
		// Four lines holding three separate color-tagged phrases, with \n between them.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1404, "하지만, 잠겨있는\n<color=#f14c13>다른 에피소드</color>는\n<color=#f14c13>트로피</color>가 부족해서\n아직 들어갈 수 없어." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1501, "여기는 네가 모은 재료들을\n보관하는 곳이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1502, "필요 없는 재료는 팔아서\n코인으로 바꿀 수 있어." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1601, "[랭킹]에서는 친구들의\n점수를 확인할 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1602, "좀 더 자세히\n확인해 볼까?" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1603, "점수를 누르면 이렇게\n점수 정보를 상세하게\n확인 할 수 있어!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1701, "유저 레벨이 오르면\n업그레이드를 할 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1702, "업그레이드는\n캐릭터의 능력을\n보강해주는\n보너스 능력이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1703, "스코어 보너스는\n거리 점수를 더 높여 주고," );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1704, "체리 보너스는 체리를\n획득할 때 마다\n얻는 점수를 높여줘." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1705, "마지막으로\n체력 보너스는 체력을\n높여줘서 더 오래 달릴 수\n있게 해줘!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1706, "그럼 모든 보너스 능력을\n업그레이드 시켜보자" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1707, "잘했어~!\n참고로 이 능력들은 어떤 캐릭터를\n사용해도 항상 유지돼!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1708, "그러니까 앞으로\n레벨이 올라갈 때 마다\n항상 업그레이드\n해야하는 거 잊지마~!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1709, "그럼 강해진 능력을 확인해봐! " );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1801, "와~!\n에피소드 미션을 완료했어!!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1802, "[GET] 버튼을 눌러서\n보상을 받아보자." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1901, "드디어 트로피를 받았어!!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1902, "트로피를 모으면\n잠겨있는 스테이지나,\n다른 에피소드를 열 수 있어." );
		// The bracketed chapter name is literal text, and the \n before it with a leading space
		// puts it on its own line.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_1903, "트로피를 계속\n모아서 다음 목표인\n [가든 피크닉 스테이지 챕터]를\n꼭 열어봐~" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2001, "제법 잘 하는데?!\n이제 더 이상 초보자 보너스가\n필요 없겠어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2002, "이제부터는\n모든 시작 아이템들을\n 사용할 수 있게 해줄게." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2003, "그리고, 이건 선물.\n어려울 때 사용해봐! \n도움이 될거야!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2101, "와! [스테이지 모드]가 열렸어.\n여기는 가든 피크닉 챕터야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2102, "첫 번 째 스테이지로 들어가보자." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2103, "스테이지 모드에서는\n챕터마다 정해진 캐릭터로만\n플레이 할 수 있어." );
		// Names the one character allowed in the garden stage chapter as fixed text, not through a
		// slot.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2104, "가든 스테이지는\n코니만 사용할 수 있네." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2105, "또 스테이지는 [열쇠]를\n사용해서 플레이 해야 해." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2106, "그리고 스테이지마다\n꼭 해결해야 할 미션이 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2107, "그럼 스테이지로\n들어가 보자!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2201, "잘 했어!\n넌 정말 못하는 게 없구나." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2202, "스테이지를\n최초로 클리어 하면, \n트로피를 얻을 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2203, "나머지 스테이지도\n클리어해서 트로피를\n모아봐!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2301, "새로운 에피소드가 열렸어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2302, "이제부터 [스페이스]를\n플레이할 수 있어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2303, "[스페이스] 에피소드로\n가보자." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2304, "[스페이스] 에피소드에\n도착했어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2305, "스페이스는\n여러 로봇들로\n가득찬 곳이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2306, "가든보다 더 위험한\n장애물들이 많으니까\n조심해!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2307, "만약 다시 가든으로\n돌아가고 싶으면,\n[맵]에서 이동하면 돼." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2308, "일단 [스페이스]에 나타난\n샐리를 추격해봐!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2401, "우왓! 파티 타임이 열렸어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2402, "파티 타임은 친구들과 함께\n미션을 해결해야 하는\n모드야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2403, "파티는 에피소드 맵에서\n여러 번 플레이하다 보면\n자동으로 열리게 돼." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2404, "혼자서 미션을 클리어하기 힘들면,\n친구에게 도움을 요청해봐!\n친구가 도와주면 더 쉽게\n클리어할 수 있을거야!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2405, "자 그럼 파티 미션을\n한 번 진행해 보자." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2501, "파티에서는 미션에 기여한\n정도에 따라 코인을 더 많이\n획득할 수 있어" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2502, "혼자서 미션을 클리어하기\n힘들면 친구에게 도움을 요청해봐!\n친구가 도와주면 더 쉽게\n클리어할 수 있을거야!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2601, "혼자서 파티 미션을\n완료하기 힘들지?" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2602, "친구에게 도움을 요청해봐!\n미션을 좀 더 쉽게 완료할 수\n있을거야!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2603, "또, 반대로 너도\n친구들의 파티 미션을\n도와줄 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2604, "친구가 파티를 열면\n이곳에 표시돼." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2605, "친구의 파티를 도와주면 \n기본적으로 선물 포인트를 받고\n기여도에 따라 코인 보상을\n받을 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2606, "참고로 친구 파티의\n보상 레벨이 높을수록\n더 많은 코인을 획득할 수 있어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2607, "그럼 친구와 서로 도우면서\n파티 미션을 잘 해결해봐~!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2701, "축하해~!\n이어달리기 슬롯을 열었어." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2702, "이어달리기 슬롯에\n캐릭터를 장착해 보자." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2703, "성공이야~!\n이제 두 번째 캐릭터로\n이어달릴 수 있어." );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2801, "이미 가지고 있는\n캐릭터가 나왔구나?!" );
		// The value contains a double space after the first phrase; it is stored and displayed as
		// written.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2802, "이미 획득한 캐릭터를  또 얻으면\n[스킬 경험치]을 얻을 수 있어!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2803, "스킬 경험치가 모두 채워지면\n[스킬 레벨]이 올라가서\n캐릭터가 더 강해져!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2804, "이렇게 가차를 통해서도 캐릭터를\n 성장시킬 수 있어~!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2901, "배지 효과로 보상이\n만들어 진 것 같아." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2902, "배지를 눌러서\n보상을 받아 보자~!" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_2903, "꺄~!  보상을 받았어!\n보상은 메시지함에서\n 확인 할 수 있어!" );

		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_3001, "와~~ 축하해!\n캐릭터의 추가 스킬이\n열렸어!" );
		// The count of two extra skills per character is written into the text.
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_3002, "캐릭터 마다 2개의\n추가 스킬을 가지고 있어" );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_3003, "참고로 추가 스킬은\n모두 패시브 스킬이야." );
		AddText( MUTutorialTextType.TUTORIAL_MU_TEXT_3004, "스킬이 추가되면\n캐릭터가 더 강해질거야.\n다음 추가 스킬도\n꼭 해제해봐!" );

		// From here the keys come from IUTutorialTextType, with five-digit suffixes in ascending
		// order, in blocks whose suffixes share leading digits.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10001, "앗! 샐리가 나타났어!\n또 마을을 엉망으로\n만들러 온 것 같아!");
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10002, "샐리를 쫓아가보자!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10003, "장애물이야!\n오른쪽으로 피해봐!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10004, "왼쪽으로 피해봐." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10005, "이번엔 구르기로 피해봐." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10006, "점프로도 장애물을\n피할 수 있어." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10007, "이번에도 점프 장애물이야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10008, "다시 점프!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10009, "앗 앞에 또 장애물이야!\n구르기로 피해봐." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10010, "잘했어!\n이렇게 점프를 하다가\n강제로 내릴 수도 있어!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10101, "어?! 저기봐! 쿠루 무리들이야!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10102, "쿠루는 샐리가 선글라스를\n쓴 이후로 부터 샐리를\n따르고 있어." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10103, "구르기로 공격 해보자." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10104, "이렇게 쿠루를 해치우면\n체력을 조금 회복할 수 있어!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10105, "이번엔 옆으로 공격해봐!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10106, "이번엔 반대로 공격!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10107, "공중에 있는 쿠루는\n점프로 공격!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10108, "잘했어!\n앞으로 쿠루를 만나면\n이렇게 공격해봐!" );

		// Four-line item explanation; each bracketed item name is literal text and is not tied to
		// any other key.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10201, "이제 아이템에 대해\n설명해줄게.\n이건 [체리]야.\n먹으면 점수를 얻을 수 있어." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10202, "이건 [블루베리]!\n체리보다 점수가 더 많아." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10203, "이건 [코인]이야.\n모아두면 필요한 것들을\n살 수 있을거야." );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10301, "이제 [체력]에 대해\n알아볼까?" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10302, "저건 네 체력이야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10303, "달릴 때는 체력이\n조금씩 소모돼." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10304, "앗! 길이 막혔어!!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10305, "으..이렇게 장애물에\n부딪히면 많은 체력을\n잃게 돼…" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10306, "앞에 있는 체력 물약으로\n체력을 회복하자." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10307, "와~! 살았다!\n체력이 없으면\n더 이상 달릴 수 없어.\n앞으로 조심해!" );
		
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10401, "마지막으로 스킬에 대해\n알려줄게." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10402, "모든 캐릭터들은\n특별한 스킬을 가지고 있어." );
		// The numbers 15 and 50 in the skill description are fixed text, so a change to that
		// skill's figures needs this string edited.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10403, "리본 코니의 스킬은\n[체리 15개 획득 마다\n50점 추가]야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10404, "그럼 체리를 모아서\n스킬을 확인해봐~! " );	// [체리 획득]
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10405, "좋아! \n기본적인 조작 방법을\n모두 익혔어!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_10406, "이제부터는 실전이야! \n장애물을 조심하면서 \n샐리를 쫓아가줘!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11001, "이번엔 도움이 되는\n아이템들을 알려줄게." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11002, "이건 [체리 머핀] 아이템이야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11003, "잠시 동안 체리가\n더블 체리로 변해." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11004, "더블 체리는 일반 체리보다\n더 많은 점수를 줘!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11005, "이건 [보호막] 아이템이야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11006, "보호막은 충돌로 부터\n한 번 보호해줘." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11007, "이렇게 장애물에\n부딪혀도 피해를 입지 않아~!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11008, "이건 [자석] 아이템이야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11009, "자석은 주변의 아이템들을\n모두 끌어 당겨." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11010, "멀리 떨어진 아이템도\n이렇게 모두 획득할 수 있어!!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11011, "이건 [쿠키] 아이템이야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11012, "몸집이 거대해지고\n모든 장애물을 부술 수 있어!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11013, "또 장애물을 파괴하면, \n추가 점수도 획득해!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11014, "마지막으로\n[가속 신발] 아이템이야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11015, "속도가 빨라지고\n모든 장애물을 부술 수 있어." );
		// The drawn-out word with repeated letters and tildes is intentional display text and
		// should be kept as written.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11016, "이렇게 파괴 점수도 얻고!\n더 멀리 가아아아아~~!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11101, "앗! 저기 샐리가\n흘리고 간 아이템이야!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11102, "저 [샐리 알파벳]들을\n모두 모으면 샐리를\n찾을 수 있어!" );
		// Three lines, each a separate short sentence ending in punctuation before \n.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11103, "드디어 샐리를 찾았어!\n하지만 안심하긴 일러!\n샐리는 아직 저주에 걸려있어~!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11104, "[미사일]로 샐리를\n공격해서 저주를 풀어주자!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11105, "미사일이야!\n획득해서 공격해!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11106, "좋았어!!!!\n그렇게 하는 거야!!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11107, "왼쪽에 미사일이야! \n미사일을 획득해!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11108, "이번엔 오른쪽이야!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11109, "앗 장애물이다!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11110, "충돌하면 잠시 동안\n움직일 수 없어....." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11111, "잘했어~!\n샐리가 힘을 잃고 도망갔어.\n당분간은 나오지 못할거야." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11112, "이건 샐리가 흘린 캡슐이야.\n뭐가 들어있는지\n이따 확인해보자~!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_11113, "또 아직 안심하긴 일러.\n샐리는 아직 저주에 걸린 상태라는\n거 명심해!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_12001, "자아~! 도전자 등장!" );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_12002, "친구들도 샐리를 쫓아\n열심히 달리고 있어." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_12003, "친구 보다 더 높은 점수를\n달성 해봐!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_13001, "우선 스테이지 미션을\n완료 해야 해." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_13002, "그리고 게이트까지\n무사히 도착하면 \n스테이지를 클리어 할 수 있어." );
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_13003, "그럼 장애물들을\n조심하면서 게이트까지\n달려~!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_14001, "파티 미션을 최대한 많이\n해결할 수록 좋아!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_15001, "우와 멜론이야!\n멜론은 체리나 블루베리보다\n점수가 더 많아!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_16001, "이건 스위치야!\n스위치를 밟으면 숨겨진\n아이템이 나오거나,\n성문을 작동 시킬 수 있어!" );

		// The three-second rewind figure is written into the text rather than passed in a slot.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_17001, "이건 시계야.\n시계 아이템을 획득하면,\n3초를 다시 되돌릴 수 있어!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_18001, "이건 폭죽이야.\n폭죽 아이템은 앞을 가로막는\n장애물들을 한 번에 파괴시켜줘!" );

		// Four-line explanation; the \n breaks fall mid-phrase to keep each line short.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_19001, "이건 사탕이야!\n액티브 스킬을 가진 캐릭터가\n사탕을 먹으면, 스킬을 바로\n사용 할 수 있어!" );

		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_20001, "앗! 미끄럼 구간이야!\n여기서는 기울여서 움직여야해!" );

		// Final entry; the brackets around the two input methods are literal and mirror the
		// wording of INGAME_TUTORIAL_MSG_SWIPE_SKILL_TITLE.
		AddText( IUTutorialTextType.TUTORIAL_IU_TEXT_21001, "스킬 아이콘을 [터치]하거나\n화면을 [두 번 탭]하면\n스킬을 사용할 수 있어!" );
	}
}
