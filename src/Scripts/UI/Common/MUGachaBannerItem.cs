/*
 * Shows one banner. Setting BannerInfo hides the body and starts a coroutine that downloads the
 * image from the URL, retrying on error. On success it shows the texture. A click opens the popup
 * for the notice whose eventId matches.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MUGachaBannerItem : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup body;
    [SerializeField]
    private RawImage downloadImage;

    private MUGachaBanner.BannerInfo bannerInfo;

    public MUGachaBanner.BannerInfo BannerInfo
    {
        set
        {
            bannerInfo = value;
            SetData();
        }
    }

    public void OnClickBanner()
    {
        LRImageNotice notice = GameInfoManager.ImageNotics.Find(i => i.eventId == bannerInfo.noticsId);
        if (notice != null)
        {
            MUCommonNoticsImagePop.ShowPop(notice, true);
        }
    }

    private void SetData()
    {
        body.alpha = 0;
        StartCoroutine(DownloadImage(bannerInfo.url));
    }

    private IEnumerator DownloadImage(string url)
    {
        // The count drops before the check, and the loop goes on while it is 0 or more, so 3
        // allows up to four requests.
        int retryTimes = 3;
        WWW request;
        do
        {
            request = new WWW(url);
            retryTimes--;
            yield return request;
        }while(request.error != null && retryTimes >= 0);

        if (request.error == null)
        {
            downloadImage.texture = request.texture;
            body.alpha = 1;
        }
    }
}
