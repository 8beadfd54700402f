/*
 * Shows badge progress and a scrollable row of badges. Show calls InitData, which reads the badge
 * list and marks the badge matching the account's trophy count as both owned and selected. Show
 * then calls SetData, which fills the trophy gauge, the next-badge preview and the selected
 * badge's name and effects. After the show tween, SetListScroll binds the list cells and scrolls
 * so the selected badge sits centered. Clicking a cell calls SetSelectedBadge, which moves the
 * selected flag, refreshes the cells and reruns SetData. selectedBadge and badgeList are the state
 * these steps share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 배지 정보 팝업
/// </summary>
public class MUBadgeInfoPop : UEPopup
{
    [SerializeField]
    private UEListContainer listContainer;

    [SerializeField]
    private Image gage;

    [SerializeField]
    private Text currentValueText;

    [SerializeField]
    private Text maxValueText;

    [SerializeField]
    private Image nextBadgeImage;

    [SerializeField]
    private Text badgeNameText;

    [SerializeField]
    private Text[] badgeEffectTexts;

    [SerializeField]
    private Image selectBadgeImage;

    [SerializeField]
    private GameObject noEffectText;

    /// <summary>
    /// The badge whose details and gauge baseline are shown. InitData sets it first, then
    /// SetSelectedBadge changes it.
    /// </summary>
    private LRBadgeInfo selectedBadge;

    /// <summary>
    /// The badge with the selected badge's seq + 1, or null when the selected badge is the last
    /// one. Set in SetData.
    /// </summary>
    private LRBadgeInfo nextBadge;

    /// <summary>
    /// The list obtained in InitData. Its entries' myBadge and selected flags are written directly,
    /// and the list cells bind to those same entries.
    /// </summary>
    private List<LRBadgeInfo> badgeList;

    /// <summary>
    /// 보여주기
    /// </summary>
    public static void ShowPop()
    {
        LRUIManager.GetInstantiateComponent<MUBadgeInfoPop>(UIComponents.MENU_BADGEINFO_POP).Show();
    }

    /// <summary>
    /// 보여주기 완료 처리
    /// </summary>
    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        // Runs after the show tween, by which time Show has already filled badgeList and
        // selectedBadge.
        base.OnCompleteShow(onCompleteParms);

        //리스트 스크롤
        SetListScroll();

    }

    /// <summary>
    /// 닫기 완료 처리
    /// </summary>
    protected override void OnCompleteHide(object[] onCompleteParms)
    {
        base.OnCompleteHide(onCompleteParms);
    }

    /// <summary>
    /// 닫기버튼 클릭
    /// </summary>
    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    /// <summary>
    /// 보여주기
    /// </summary>
    public void Show()
    {
        base.Show(DEFAULT_TWEEN_DURATION, true);

        //데이터
        InitData();

        //데이터 세팅
        SetData();
    }

    /// <summary>
    /// 선택된 배지 설정
    /// </summary>
    /// <param name="id"></param>
    public void SetSelectedBadge(int id)
    {
        // Exactly the entry with a matching id becomes selected. If no id matches, every entry is
        // deselected and selectedBadge keeps its previous value. myBadge is not touched here.
        for (int i = 0; i < badgeList.Count; i++)
        {
            if (badgeList[i].id == id)
            {
                badgeList[i].selected = true;

                selectedBadge = badgeList[i];
            }
            else
            {
                badgeList[i].selected = false;
            }
        }

        // Rebinds the cells so each item redraws from its entry.
        listContainer.RefreshAll();

        //데이터 설정
        SetData();
    }

    /// <summary>
    /// 초기화 데이터
    /// </summary>
    private void InitData()
    {
        //내 배지
        int myTrophy = (int)GameInfoManager.GetAccount().trophy;

        // The account's badge comes from its trophy count, and the list position is derived from
        // its seq.
        selectedBadge = GameInfoManager.GetBadge(myTrophy);

        badgeList = GameInfoManager.GetBadgeList();

        for (int i = 0; i < badgeList.Count; i++)
        {
            // Assumes the list is ordered by seq starting at 1, so the badge with seq 3 sits at
            // index 2.
            if (i == selectedBadge.seq - 1)
            {
                badgeList[i].myBadge = true;
                badgeList[i].selected = true;
            }
            else
            {
                badgeList[i].myBadge = false;
                badgeList[i].selected = false;
            }
        }
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        // 내 배지 또는 선택 배지
        int myTrophy = (int)GameInfoManager.GetAccount().trophy;

        currentValueText.text = myTrophy.ToString();

        // Looked up by seq rather than by list position, so it is null when no badge has the
        // following seq.
        nextBadge = GameInfoManager.GetBadgeList().Find(b => b.seq == selectedBadge.seq + 1);

        // When there is no next badge, the selected badge's own nextAmount serves as the upper
        // bound.
        int max = nextBadge != null ? nextBadge.trophyAmount : selectedBadge.nextAmount;

        maxValueText.text = string.Format("/{0}", max);

        // Progress is measured from the selected badge's trophy threshold, using the account's
        // trophy count. For example, 120 trophies with the selected threshold at 100 and the next
        // at 150 gives current 20 and maxValue 50, a fill of 0.4, and texts "120" and "/150".
        int current = myTrophy - selectedBadge.trophyAmount;

        int maxValue = max - selectedBadge.trophyAmount;

        // The float casts avoid integer division. If maxValue is 0, the result is infinity or NaN
        // rather than an exception.
        gage.fillAmount = (float)current / (float)maxValue;

        //다음 배지
        if (nextBadge != null)
        {
            nextBadgeImage.enabled = true;
            nextBadgeImage.sprite = MUBadgeSpriteManger.GetProfileSprite(nextBadge.id);
            nextBadgeImage.SetNativeSize();
        }
        else
        {
            nextBadgeImage.enabled = false;
        }

        //선택배지
        selectBadgeImage.sprite = MUBadgeSpriteManger.GetSprite(selectedBadge.id);
        selectBadgeImage.SetNativeSize();

        badgeNameText.text = selectedBadge.name;

        noEffectText.SetActive(selectedBadge.effects.Count == 0);

        // Shows the first effects up to the number of text slots. Slots without an effect are
        // hidden, and effects beyond the slot count are not shown.
        for (int i = 0; i < badgeEffectTexts.Length; i++)
        {
            if (i < selectedBadge.effects.Count)
            {
                badgeEffectTexts[i].gameObject.SetActive(true);

                badgeEffectTexts[i].text = string.Format(selectedBadge.effects[i].desc, selectedBadge.effects[i].value);
            }
            else
            {
                badgeEffectTexts[i].gameObject.SetActive(false);
            }
        }
    }

    

    /// <summary>
    /// 리스트 스크롤 세팅
    /// </summary>
    private void SetListScroll()
    {
        // Tells the container how many cells exist and how to bind a cell at a given index to its
        // badge entry.
        listContainer.InitListData(badgeList.Count, delegate (int index, GameObject item)
        {
            item.GetComponent<MUBadgeItem>().BadgeInfo = badgeList[index];
        });

        // Width of the visible scroll area.
        float parentWidth = listContainer.ParentScrollRect.GetComponent<RectTransform>().sizeDelta.x;

        // Offset that puts the center of the selected cell, seq * CellWidth - CellWidth/2, at the
        // viewport's center. For example, a width of 600, a cell of 100 and seq 10 give 300 - 950
        // = -650.
        float moveX = (parentWidth / 2) - ((listContainer.CellWidth * selectedBadge.seq) - (listContainer.CellWidth / 2));

        // Scrollable distance, meaning the content width minus the viewport width. With 20 badges
        // in the example above, it is 2000 - 600 = 1400.
        float max = (listContainer.CellWidth * badgeList.Count) - parentWidth;

        // A positive offset, near the list start, clamps to position 0, and the result is capped
        // at 1 at the end. In the example, 650 / 1400 gives about 0.46.
        listContainer.ParentScrollRect.horizontalNormalizedPosition = Mathf.Min(1, Mathf.Abs(Mathf.Min(moveX, 0)) / max);
    }

    /// <summary>
    /// Returns the id of the badge with the next seq, or the selected badge's own id when it has
    /// seq 25 or when no next seq exists.
    /// </summary>
    private int GetNextBadgeId()
    {
        if (selectedBadge.seq != 25)
        {
            // 다음 배지
            foreach (LRBadgeInfo badgeInfo in GameInfoManager.GetBadgeList())
            {
                if (badgeInfo.seq == selectedBadge.seq + 1)
                {
                    //다음배지를 찾은경우
                    return badgeInfo.id;
                }
            }
        }

        return selectedBadge.id;
    }
}
