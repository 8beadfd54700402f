/*
 * A list cell for one badge. Setting BadgeInfo stores the entry and redraws the icon, scale and
 * frame. The scale and frame follow the entry's myBadge flag, not its selected flag. A click finds
 * the badge info popup in the scene and passes it this badge's id.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 배지 아이템
/// </summary>
public class MUBadgeItem : UEListComponent
{
    [SerializeField]
    private Image badgeIcon;

    [SerializeField]
    private GameObject selectedImage;

    /// <summary>
    /// Scale for the owned badge, against normalScale for every other badge.
    /// </summary>
    private readonly Vector3 selectedScale = new Vector3(1.1f, 1.1f, 1.1f);

    private readonly Vector3 normalScale = new Vector3(0.9f, 0.9f, 0.9f);

    private LRBadgeInfo badgeInfo;

    /// <summary>
    /// 뱃지 정보
    /// </summary>
    public LRBadgeInfo BadgeInfo
    {
        set
        {
            badgeInfo = value;

            SetInfo();
        }
    }

    /// <summary>
    /// 배지 클릭
    /// </summary>
    public void OnClick()
    {
        // FindObjectOfType returns the first active MUBadgeInfoPop it finds. It returns null if
        // none is open.
        FindObjectOfType<MUBadgeInfoPop>().SetSelectedBadge(badgeInfo.id);
    }

    /// <summary>
    /// 정보 세팅
    /// </summary>
    public void SetInfo()
    {
        // Icon
        badgeIcon.sprite = MUBadgeSpriteManger.GetSprite(badgeInfo.id);
        badgeIcon.SetNativeSize();

        // Size
        badgeIcon.transform.localScale = badgeInfo.myBadge ? selectedScale : normalScale;

        selectedImage.SetActive(badgeInfo.myBadge);
    }
}
