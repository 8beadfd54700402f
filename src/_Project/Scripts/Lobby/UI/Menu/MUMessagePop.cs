using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 메세지 팝업
/// </summary>
public class MUMessagePop : UEPopup
{
    [SerializeField]
    private ScrollRect listScrollRect;

    [SerializeField]
    private UEListContainer listContainer;

    [SerializeField]
    private CanvasGroup noListCanvas;

    private List<LRMessage> messageList;

    /// <summary>
    /// 보여주기
    /// </summary>
    public static void  ShowPop()
    {
        LRUIManager.GetInstantiateComponent<MUMessagePop>(UIComponents.MENU_MESSAGE_POP).Show(DEFAULT_TWEEN_DURATION, true);
    }

    /// <summary>
    /// 보여주기 완료 처리
    /// </summary>
    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        //서버통신
        LRServerAPI.GetMessageList((resp) =>
        {
            //메세지 리스트
            messageList = resp.messageList;
            
            //세팅
            SetList();

            //상태 표시
            UpdateState();

            //기본 처리
            base.OnCompleteShow(null);
        });
    }

    /// <summary>
    /// 닫기버튼 클릭
    /// </summary>
    public void OnClickClose()
    {
        if (!CompleteShow)
        {
            return;
        }
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    /// <summary>
    /// 특정 메세지를 받았음을 체크
    /// </summary>
    /// <param name="messageKey"></param>
    public void SetReceived(string messageKey)
    {
        // 대상 메세지
        for (int i = 0; i < messageList.Count; i++)
        {
            if (messageList[i].messageKey.Equals(messageKey))
            {
                // 대상 메세지 - Done 표시
                messageList[i].isDone = true;

                break;
            }
        }

        // 하단 표시 + 리스트 갱신
        listContainer.RefreshAll();
    }

    /// <summary>
    /// 리스트 세팅
    /// </summary>
    private void SetList()
    {
        if (messageList == null || messageList.Count == 0)
        {
            return;
        }

        listContainer.InitListData(messageList.Count, delegate (int index, GameObject item)
        {
            item.GetComponent<MUMessageItem>().Message = messageList[index];
        });
    }

    /// <summary>
    /// 상태 변경
    /// </summary>
    private void UpdateState()
    {
        noListCanvas.alpha = (messageList == null || messageList.Count == 0) ? 1 : 0;
    }
}
