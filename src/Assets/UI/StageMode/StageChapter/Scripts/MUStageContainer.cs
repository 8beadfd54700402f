/*
 * Wraps one stage row. The first Init instantiates its MUStageItem from the prefab and later calls
 * reuse it, passing the stage info on and lighting the spot effects for any state but LOCKED.
 * ShowClear and ShowUnlock run the item's animations, wait for their length and write CLEARED or
 * IDLE into the shared LRStageInfo, which MUStageChapter reads later for progress and trophy
 * counts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/**
 * @brief 스테이지 리스트에서 한개의 줄.
 */
public class MUStageContainer : MonoBehaviour
{
    [SerializeField] private LRThemeNo themeNo;
    [SerializeField] private int seq;
    /// <summary>
    /// Parent of the path dots; each child must have an Effect child carrying an Image.
    /// </summary>
    [SerializeField] private Transform spots;


    [SerializeField] private GameObject itemPrefab;

    private LRStageInfo info;

    private MUStageItem stageItem;


    #region API

    public void Init(LRStageInfo stageInfo)
    {
        this.info = stageInfo;
        this.SetData();
    }


    public LRStageInfo StageInfo
    {
        get { return this.info; }
    }


    public void ShowReady()
    {
        this.stageItem.OnClickStage();
    }


    public IEnumerator ShowClear()
    {
        float duration = this.stageItem.ShowClear();
        // The state is written before the wait, so the stage counts as cleared even if the
        // coroutine stops mid-animation.
        this.info.state = LRStageState.CLEARED;

        yield return new WaitForSeconds(duration);
        yield break;
    }


    public IEnumerator ShowUnlock()
    {
        yield return this.StartCoroutine(this.PlayUnlock());
        yield break;
    }
    #endregion


    #region private methods

    private void SetData()
    {
        // Created only once, so repeated Init calls reinitialize the same item.
        if (this.stageItem == null)
        {
            this.stageItem = this.InstantiateItem();
        }

        this.stageItem.Init(this.info);

        this.SetSpotOnOff(this.info.state != LRStageState.LOCKED);
    }


    private void SetSpotOnOff(bool on)
    {
        int count = this.spots.childCount;
        for (int i = 0; i < count; ++i)
        {
            Transform spot = this.spots.GetChild(i);
            spot.FindChild("Effect").GetComponent<Image>().enabled = on;
        }
    }


    /// <summary>
    /// Lights dots one by one 0.1 s apart with a sound each, then plays the open sound and the
    /// item's unlock, and sets IDLE only after that wait; e.g. five dots take 0.5 s before the
    /// unlock starts.
    /// </summary>
    private IEnumerator PlayUnlock()
    {
        int count = this.spots.childCount;
        for (int i = 0; i < count; ++i)
        {
            Transform spot = this.spots.GetChild(i);
            spot.FindChild("Effect").GetComponent<Image>().enabled = true;
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_theme_dot));

            yield return new WaitForSeconds(0.1f);
        }

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_stage_open));

        float duration = this.stageItem.ShowUnlock();
        yield return new WaitForSeconds(duration);

        this.info.state = LRStageState.IDLE;
        yield break;
    }


    #region Instantiate

    private MUStageItem InstantiateItem()
    {
        GameObject go = Instantiate(this.itemPrefab) as GameObject;
        // Scale and position are reset after parenting so the item sits at the container's origin
        // at unit scale.
        go.GetComponent<RectTransform>().SetParent(this.transform);
        go.GetComponent<RectTransform>().localScale = Vector3.one;
        go.GetComponent<RectTransform>().localPosition = Vector3.zero;

        return go.GetComponent<MUStageItem>();
    }

    #endregion


    #endregion
}
