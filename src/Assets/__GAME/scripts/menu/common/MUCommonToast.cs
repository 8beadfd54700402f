/*
 * Short message toast. ShowToast instantiates it and sets the text and duration. Start then grows
 * it vertically from zero height to full size, and after duration seconds Hide shrinks it back and
 * destroys it. A tap calls OnClickHide, which cancels the pending timed hide and hides at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonToast : UEPopup
{
    private const float DEFAULT_DURATION = 1.5f;

    [SerializeField]
    private RectTransform body;

    [SerializeField]
    private STweenScale tweenScale;

    [SerializeField]
    private Text msgText;

    private bool isHiding;

    /// <summary>
    /// The y scale is zero, so the toast collapses vertically.
    /// </summary>
    private readonly Vector3 hideScale = new Vector3(1f, 0f, 1f);

    private readonly Vector3 showScale = Vector3.one;

    private float duration = DEFAULT_DURATION;

    /// <summary>
    /// Show runs right after instantiation and before Start, so the Invoke in Start uses the given
    /// duration.
    /// </summary>
    public static void ShowToast(string msg, float duration = DEFAULT_DURATION)
    {
        LRUIManager.GetInstantiateComponent<MUCommonToast>(UIComponents.MENU_CM_TOAST).Show(msg, duration);
    }

    protected override void Start()
    {
        body.localScale = hideScale;
        // Invoke calls Hide by name, so Hide must keep that name and take no parameters.
        tweenScale.OnComplete = (onCompleteParms) => Invoke("Hide", duration);
        tweenScale.Begin(hideScale, showScale, SimpleTweener.EasingType.LinearEasing);
    }

    public void Hide()
    {
        isHiding = true;
        tweenScale.OnComplete = (onCompleteParms) => Destroy(gameObject);
        tweenScale.Begin(showScale, hideScale, SimpleTweener.EasingType.LinearEasing);
    }

    public void OnClickHide()
    {
        // The guard keeps a second tap from restarting the shrink or scheduling another destroy.
        if (!isHiding)
        {
            CancelInvoke("Hide");
            Hide();
        }
    }

    public void Show(string msg, float duration)
    {
        msgText.text = msg;
        this.duration = duration;
    }
}
