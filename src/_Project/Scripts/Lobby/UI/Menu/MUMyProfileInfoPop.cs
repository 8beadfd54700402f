using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마이프로필 정보 팝업
/// </summary>
public class MUMyProfileInfoPop : UEPopup
{
    /// <summary>
    /// 보여주기
    /// </summary>
    public static void ShowPop()
    {
        LRUIManager.GetInstantiateComponent<MUMyProfileInfoPop>(UIComponents.MENU_MYPROFILE_INFO_POP).Show(DEFAULT_TWEEN_DURATION, true);
    }

    /// <summary>
    /// 닫기버튼 클릭
    /// </summary>
    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }
}
