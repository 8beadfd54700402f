/*
 * Pools reward icons on the UI canvas and flies each one from a point in the 3D world to a HUD
 * target. Once the event system has loaded, Init takes the UI camera and creates preloadCount
 * instances, cycling through rewardPrefabs. ShowReward activates an instance and places it at the
 * world point projected into UI space. It then reparents the instance under the target and tweens
 * its local X and Y to zero. The X tween's completion callback deactivates the instance, and
 * GetInstance treats inactive instances as free for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IUHUDRewardBase : MonoBehaviour
{
    /// <summary>
    /// Number of instances created up front in Init; zero or a negative value creates none.
    /// </summary>
    [SerializeField]
    int preloadCount;

    [SerializeField]
    protected GameObject[] rewardPrefabs;

    [SerializeField]
    protected Transform endTransform;

    /// <summary>
    /// Added to the projected position after z is flattened, in UI world units.
    /// </summary>
    [SerializeField]
    Vector3 offset = new Vector3(0.0f, 0.0f, 0.0f);

    Camera ui2dCamera;

    /// <summary>
    /// The pool; an entry whose GameObject is inactive is free. It is created only in Init, so it
    /// exists only after Start has passed the loading wait.
    /// </summary>
    protected List<GameObject> instanceList;

    /// <summary>
    /// Round-robin cursor into rewardPrefabs used by GetRewardIndex.
    /// </summary>
    int rewardIndex;

    /// <summary>
    /// Waits one frame at a time until EventManager is loaded, then builds the pool; subclasses
    /// yield on this before registering listeners.
    /// </summary>
    public virtual IEnumerator Start()
    {
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }
        Init();
    }

    public virtual void ShowReward(GameObject instance, Transform startTransform, Transform endTransform = null)
    {
        if(instance == null)
        {
            return;
        }
        if(endTransform == null)
        {
            // A null target falls back to the inspector-assigned endTransform.
            endTransform = this.endTransform;
        }
        instance.SetActive(true);
        // Position is set in world space before SetParent, which keeps world position, so the
        // local position becomes the offset from the target; tweening local X and Y to 0 then
        // lands the icon on the target.
        instance.transform.position = GetTarget2DPosition(startTransform);
        instance.transform.SetParent(endTransform);
        StartMoveAnimation(instance);
    }

    public virtual void ShowReward(GameObject instance, Vector3 startPosition, Transform endTransform = null)
    {
        if (instance == null)
        {
            return;
        }
        if (endTransform == null)
        {
            endTransform = this.endTransform;
        }
        instance.SetActive(true);
        instance.transform.position = GetTarget2DPosition(startPosition);
        instance.transform.SetParent(endTransform);
        StartMoveAnimation(instance);
    }

    public virtual void OnCompleteRewardAnimation(object[] onCompleteParms)
    {
        // Expects the GameObject that StartMoveAnimation stored as the first completion parameter.
        GameObject instance = onCompleteParms[0] as GameObject;
        instance.SetActive(false);
    }

    protected GameObject GetInstance()
    {
        if (rewardPrefabs == null)
        {
            return null;
        }

        // Reuses the first inactive instance and moves it back under this object with
        // worldPositionStays false.
        for (int i = 0; i < instanceList.Count; i++)
        {
            if (!instanceList[i].activeSelf)
            {
                instanceList[i].transform.SetParent(transform, false);
                return instanceList[i];
            }
        }

        // Every pooled instance is busy, so a new one is created and the pool grows by one.
        var instance = GetInstanceFromPrefab(rewardPrefabs[GetRewardIndex()], transform);
        instanceList.Add(instance);
        return instance;
    }

    protected Vector3 GetTarget2DPosition(Transform startTransform)
    {
        Vector3 position = startTransform.position;

        return GetTarget2DPosition(position);
    }

    protected Vector3 GetTarget2DPosition(Vector3 position)
    {
        // Projects world to viewport with the main camera, then viewport back to world with the UI
        // camera, so the icon appears over the same screen spot.
        Vector3 start2DPosition = ui2dCamera.ViewportToWorldPoint(CameraSelector.MainCamera.WorldToViewportPoint(position));

        start2DPosition.z = 0;

        start2DPosition += offset;

        return start2DPosition;
    }

    protected void StartMoveAnimation(GameObject instance)
    {
        // Only the X tween carries the completion callback, so the Y tween is expected to finish
        // at the same time.
        instance.GetComponent<STweenPositionX>().OnCompleteParams = new UnityEngine.Object[] { instance };
        instance.GetComponent<STweenPositionX>().OnComplete = OnCompleteRewardAnimation;
        // Both tweens run from the current local coordinate to 0 with linear easing.
        instance.GetComponent<STweenPositionX>().Begin(instance.transform.localPosition.x, 0f, SimpleTweener.EasingType.LinearEasing);
        instance.GetComponent<STweenPositionY>().Begin(instance.transform.localPosition.y, 0f, SimpleTweener.EasingType.LinearEasing);
    }

    void Init()
    {
        ui2dCamera = IUMain.UIMainCamera;

        instanceList = new List<GameObject>();
        if (preloadCount > 0)
        {
            for (int i = 0; i < preloadCount; i++)
            {
                instanceList.Add(GetInstanceFromPrefab(rewardPrefabs[GetRewardIndex()], transform));
            }
        }
    }

    GameObject GetInstanceFromPrefab(GameObject prefab, Transform parent)
    {
        // SetParent on the RectTransform keeps world position, so local position and scale are
        // reset afterwards to put the copy at the parent origin at unit scale.
        var instance = Instantiate(prefab) as GameObject;
        instance.GetComponent<RectTransform>().SetParent(parent);
        instance.GetComponent<RectTransform>().localPosition = Vector3.zero;
        instance.GetComponent<RectTransform>().localScale = Vector3.one;
        return instance;
    }

    /// <summary>
    /// Returns the cursor and then advances it, resetting to 0 once it passes the last prefab; with
    /// three prefabs the first four calls return 0, 1, 2, 0. With one prefab it always returns 0.
    /// </summary>
    int GetRewardIndex()
    {
        if (rewardPrefabs.Length > 1)
        {
            if (rewardIndex > rewardPrefabs.Length - 1)
            {
                rewardIndex = 0;
                return rewardIndex;
            }
            return rewardIndex++;
        }
        return 0;
    }
}
