/*
 * Single text toast that opens by scaling y from 0 to 1, waits duration seconds, then closes the
 * same way and sets alpha to zero. A click can close it early, once.
 */
using UnityEngine;
using UnityEngine.UI;
public class IUHUDToastMessage : MonoBehaviour
{
	private const float DEFAULT_DURATION = 1.5f;

	private readonly Vector3 hideScale = new Vector3(1f, 0f, 1f);
	private readonly Vector3 showScale = Vector3.one;

	private float duration = DEFAULT_DURATION;

	[SerializeField] private Text toastMessageText;

	private bool isHiding = false;

	public void Show(string message, float duration = DEFAULT_DURATION)
	{
		toastMessageText.text = message;
		this.duration = duration;

		isHiding = false;
		GetComponent<CanvasGroup>().alpha = 1F;

		GetComponent<STweenScale>().OnComplete = delegate (object[] a)
		{
		    Invoke("Hide", this.duration);
		};
        GetComponent<STweenScale>().Begin(hideScale, showScale, SimpleTweener.EasingType.LinearEasing);
    }

	public void Hide()
	{
		isHiding = true;
		GetComponent<STweenScale>().OnComplete = delegate (object[] a) {
			GetComponent<CanvasGroup>().alpha = 0F;
		};
		GetComponent<STweenScale>().Begin(showScale, hideScale, SimpleTweener.EasingType.LinearEasing);
	}

	public void OnClickHide()
	{
		// isHiding stops repeat clicks from restarting the close, and the pending timed Hide is
		// cancelled so it does not run again.
		if (isHiding == false)
		{
			CancelInvoke("Hide");
			Hide();
		}
	}
}
