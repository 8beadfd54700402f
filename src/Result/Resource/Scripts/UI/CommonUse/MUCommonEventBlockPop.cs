using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 통신 박스 팝업
/// </summary>
public class MUCommonEventBlockPop : UEPopup {
	public static void ShowPop() {
		MUCommonEventBlockPop popup = LRUIManager.GetInstantiateComponent<MUCommonEventBlockPop>(UIComponents.MENU_CM_EVENT_BLOCK_POP);
		
		// 팝업 기본 속성
		popup.Show(DEFAULT_TWEEN_DURATION, true);
	}
	
	/// <summary>
	/// 팝업 닫기
	/// </summary>
	public static void HidePop() {
		MUCommonEventBlockPop popup = FindObjectOfType<MUCommonEventBlockPop>();
		if(popup != null) {
			popup.Hide(DEFAULT_TWEEN_DURATION, true);
		}
	}
}
