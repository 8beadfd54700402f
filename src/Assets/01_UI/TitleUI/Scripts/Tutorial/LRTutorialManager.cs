/*
 * Decides which tutorials are pending and shows their popups, reading and writing per-tutorial
 * state held by GameInfoManager. A tutorial is pending when its state slot, indexed by the enum's
 * integer value, equals READY. CheckTutorial also requires the CheckCondition prerequisite, which
 * mostly demands that an earlier tutorial is no longer READY, chaining the tutorials into an
 * order. GetTutorialState reduces all of this to one string: N, Y, or the name of the first
 * pending tutorial.
 */
using System;
using System.Collections;
using UnityEngine;

public class LRTutorialManager : MonoBehaviour {

	/// <summary>
	/// Start only waits until the UIEventManager singleton reports loaded and does nothing
	/// afterwards.
	/// </summary>
	IEnumerator Start() {
		 while(!GameObjectSingleton<UIEventManager>.Loaded) {
			 yield return null;
		 }
	}


	public static UEPopup ShowTutorialPop(LRTutorialType tutorialType) {
		return MUTutorialPopBase.ShowPop(tutorialType, null);
	}

	/// <summary>
	/// Returns true only when a popup was requested; the returned popup object is discarded.
	/// </summary>
	public static bool CheckAndShow(LRTutorialType tutorialType) {
		if(CheckTutorial(tutorialType)) {
			ShowTutorialPop(tutorialType);
			return true;
		}

		return false;
	}

    public static bool CheckTutorial(LRTutorialType tutorialType) {
        return IsTutorial(tutorialType) && CheckCondition(tutorialType);
    }

    /// <summary>
    /// Marking a tutorial DONE makes IsTutorial false for it, which satisfies CheckCondition for
    /// every tutorial chained after it.
    /// </summary>
    public static void DoneTutorial(LRTutorialType tutorialType) {
        GameInfoManager.UpdateTutorial(tutorialType, LRTutorialState.DONE);
    }

    /// <summary>
    /// Any state other than READY counts as done, not only DONE.
    /// </summary>
    public static bool IsDoneTutorial(LRTutorialType tutorialType) {
        return !IsTutorial(tutorialType);
    }

    //  튜토리얼 팝업 조건을 검사하여 보여줄 컨텐츠 정보를 반환함
    public static string GetTutorialState() {
        // Until the initial in-game tutorial is finished, the answer is N regardless of every
        // other tutorial.
        if (IsDoneTutorial(LRTutorialType.INGAME_TUTORIAL_INITIAL) == false) {
            return "N";
        }
		
        // Enum values are visited in ascending numeric order, so the pending tutorial with the
        // lowest value wins.
        foreach (LRTutorialType type in Enum.GetValues(typeof(LRTutorialType))) {
            if (type == LRTutorialType.NONE || type == LRTutorialType.MAX ||
                type == LRTutorialType.INGAME_TUTORIAL_REVIVE ||
                type == LRTutorialType.INGAME_TUTORIAL_STAGE ||
                type == LRTutorialType.INGAME_TUTORIAL_PARTYTIME || 
                type == LRTutorialType.INGAME_MENU_AFTER_INITIAL || 
                type == LRTutorialType.INGAME_MENU_AFTER_ITEM_SALLY || 
                type == LRTutorialType.INGAME_MENU_AFTER_RECORD || 
                type == LRTutorialType.INGAME_MENU_AFTER_STAGE ||
                type == LRTutorialType.INGAME_MENU_AFTER_PARTYTIME) {

                continue;
            }

            // Guest logins skip the record, ranking and party-time friend tutorials.
            if (GameInfoManager.IsGuestLogin && 
                (type == LRTutorialType.INGAME_TUTORIAL_RECORD ||
                 type == LRTutorialType.MENU_COND_RANKING_POP || 
                 type == LRTutorialType.MENU_COND_PARTYTIME_FRIEND)) {
                continue;
            }
            
			// Because the loop ascends, the scan stops with Y at the first type valued above
			// INGAME_MENU_AFTER_RECORD that wasn't skipped earlier, so later types are never
			// returned by name.
			if((int)type > (int)LRTutorialType.INGAME_MENU_AFTER_RECORD) { 
                //  위는 이미지가 있는 인게임 튜토리얼이므로, 이미지 없는게 나오면 이후 것들은 의미가 없다.
                return "Y"; //  기본값은 재생모드로 빠짐.
            }

            if (CheckTutorial(type)) {
                return type.ToString();
            }
        }

        return "Y"; //  기본값은 재생모드로 빠짐.
    }

    private static bool IsTutorial(LRTutorialType type) {
        // Indexes the tutorial array by the enum's integer value, so the array needs a slot for
        // every member that is checked.
        return GameInfoManager.GetTutorials()[(int)type] == (int)LRTutorialState.READY;
    }

    private static bool CheckCondition(LRTutorialType type) {
        // Most cases form a chain. For example, MENU_GACHA_PLAY becomes available only after
        // MENU_LOBBY_GACHA_TICKET leaves READY, and that tutorial in turn waits on
        // INGAME_TUTORIAL_ITEM_SALLY.
        switch (type) {
            case LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY:
                return !IsTutorial(LRTutorialType.MENU_LOBBY_INITIAL_READY);
            
            case LRTutorialType.INGAME_TUTORIAL_RECORD:
                return !IsTutorial(LRTutorialType.MENU_COND_READY_OPEN_START_DASH);
            
            case LRTutorialType.MENU_LOBBY_INITIAL_READY:
                return !IsTutorial(LRTutorialType.MENU_LOBBY_INITIAL);
            
            case LRTutorialType.MENU_LOBBY_GACHA_TICKET:
                return !IsTutorial(LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY);
            
            case LRTutorialType.MENU_GACHA_PLAY:
                return !IsTutorial(LRTutorialType.MENU_LOBBY_GACHA_TICKET);                
            
            case LRTutorialType.MENU_CHARACTER_NEW:
                return !IsTutorial(LRTutorialType.MENU_GACHA_PLAY);
            
            case LRTutorialType.MENU_LOBBY_SET_CHARACTER:
                return !IsTutorial(LRTutorialType.MENU_CHARACTER_NEW);   
            
            case LRTutorialType.MENU_LOBBY_BEGINNER_MODE:
                return !IsTutorial(LRTutorialType.MENU_LOBBY_SET_CHARACTER);

            case LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION:
                return !IsTutorial(LRTutorialType.INGAME_TUTORIAL_RECORD);
            
            case LRTutorialType.MENU_COND_READY_OPEN_START_DASH:
                return !IsTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE);
            
            case LRTutorialType.MENU_COND_CLEAR_EP_MISSION:
                return !IsTutorial(LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION);

            case LRTutorialType.MENU_COND_END_BEGINNER:
                    // This case is gated by level rather than chained: it passes once the account
                    // level reaches the beginner-end unlock level.
                    return GameInfoManager.GetAccountLevel() >= GameInfoManager.UNLOCK_LEVEL_BEGINNER_END;
            
            case LRTutorialType.MENU_COND_SPACE_DESC:
                return !IsTutorial(LRTutorialType.MENU_COND_SPACE_OPEN);

            case LRTutorialType.MENU_COND_PARTYTIME_OPEN:
                return GameInfoManager.GetAccount().level >= GameInfoManager.UNLOCK_LEVEL_PARTYTIME; // 계정 레벨이 파티타임 언락 레벨을 넘어설 때 다시 튜토리얼 팝업 띄우기

            case LRTutorialType.MENU_COND_OPEN_BOOSTERS:
                return !IsTutorial(LRTutorialType.MENU_COND_CLEAR_EP_MISSION);
            
            case LRTutorialType.MENU_READY_UNLOCK_EP_MISSION:
                return !IsTutorial(LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION);
            
            // Types without a case have no prerequisite beyond being READY.
            default:
                return true;
        }
    }
}
