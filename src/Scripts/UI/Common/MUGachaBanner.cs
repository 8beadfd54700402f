/*
 * Builds a sliding banner strip from the image notices. ShowBanner turns every banner URL of each
 * notice into a BannerInfo entry. SetData then creates one prefab per entry and moves all but the
 * first one width to the right. With two or more entries it schedules Rotate, first after 2
 * seconds and then every 4 seconds. Rotate slides the current banner out to the left while the
 * next one slides in from the right. OnDestroy cancels the repeating call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MUGachaBanner : MonoBehaviour
{
    [SerializeField]
    private GameObject bannerPrefab;

    /// <summary>
    /// Holds one entry per URL, so a notice with three URLs gives three entries that share its
    /// eventId.
    /// </summary>
    private List<BannerInfo> bannerInfos;
    private List<GameObject> bannerInstances;
    /// <summary>
    /// Index of the banner now shown at x = 0; Rotate wraps it back to 0 after the last entry.
    /// </summary>
    private int currentIndex;

    void OnDestroy()
    {
        // Stops Rotate from firing on this object after it is destroyed.
        CancelInvoke("Rotate");
    }

    public void ShowBanner()
    {
        bannerInfos = new List<BannerInfo>();

        foreach (LRImageNotice notice in GameInfoManager.ImageNotics)
        {
            if (notice.banner == null) continue;
            foreach (string url in notice.banner)
            {
                bannerInfos.Add(new BannerInfo(notice.eventId, url));
            }
        }

        SetData();
    }

    private void SetData()
    {
        // With no banners, nothing is created and no rotation is scheduled.
        if (bannerInfos.Count == 0) 
        {
            return;
        }
        CreateBanner();
        float width = GetComponent<RectTransform>().rect.width;
        for (int i = 0; i < bannerInstances.Count; i++)
        {
            // The first banner stays at zero and is the one shown; with a width of 600 every other
            // banner waits at x = 600.
            if (i > 0)
            {
                bannerInstances[i].transform.localPosition = new Vector3(width, 0, 0);
            }
        }

        if (bannerInfos.Count > 1)
        {
            // Cancelling before scheduling again keeps repeated calls from stacking two rotation
            // timers.
            if (IsInvoking("Rotate"))
            {
                CancelInvoke("Rotate");
            }
            InvokeRepeating("Rotate", 2, 4);
        }
    }

    private void CreateBanner()
    {
        bannerInstances = new List<GameObject>();
        foreach (BannerInfo info in bannerInfos)
        {
            GameObject go = Instantiate(bannerPrefab) as GameObject;
            go.transform.SetParent(transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.GetComponent<MUGachaBannerItem>().BannerInfo = info;
            bannerInstances.Add(go);
        }
    }

    private void Rotate()
    {
        float width = GetComponent<RectTransform>().rect.width;
        // This local hides the field and keeps the outgoing index; with 3 banners, an index of 2
        // moves to 2 and the next index wraps to 0.
        int currentIndex = this.currentIndex;
        this.currentIndex++;
        if (this.currentIndex == bannerInfos.Count)
        {
            this.currentIndex = 0;
        }
        int nextIndex = this.currentIndex;

        // Both banners are set to their start positions before tweening, so each slide starts from
        // a known place.
        bannerInstances[currentIndex].transform.localPosition = Vector3.zero;
        bannerInstances[currentIndex].GetComponent<STweenPositionX>().Begin(0, -width, SimpleTweener.EasingType.LinearEasing);
        bannerInstances[nextIndex].transform.localPosition = new Vector3(width, 0, 0);
        bannerInstances[nextIndex].GetComponent<STweenPositionX>().Begin(width, 0, SimpleTweener.EasingType.LinearEasing);
        this.currentIndex = nextIndex;
    }

    public class BannerInfo
    {
        public string noticsId;
        public string url;

        public BannerInfo(string id, string url)
        {
            this.noticsId = id;
            this.url = url;
        }
    }
}
