/*
 * Shows a loading gauge, percent text and a status message. DownloadProgress events set the gauge
 * directly from a 0 to 1 fraction. Separately, Update moves currentProgressValue up toward
 * progressValue on a 0 to 100 scale at 80 units per second and redraws through UpdateProgress. The
 * listener is added in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUMainProgress : MonoBehaviour
{
	[SerializeField]
	private Image gaugeBg;
	[SerializeField]
	private Image gauge;
	[SerializeField]
	private Text percentText;
	[SerializeField]
	private Text messageText;

	public delegate void OnCompleteProgressDelegate();

	const float DELTA_TIME_MULIPLIER = 80f;

	float progressValue = 0f;
	float currentProgressValue = 0f;

	void Start()
	{
		currentProgressValue = 0f;
		progressValue = 0f;
		messageText.text = string.Empty;
		UpdateProgress();
		
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.DownloadProgress, DownloadProgress);
	}

	void OnDestroy()
	{
		UIEventManager.UnregisterListener (UIEventManager.EVENTTYPE.DownloadProgress, DownloadProgress);
	}

	void Update()
	{
		if(currentProgressValue < progressValue)
		{
			// At 60 fps one frame adds about 1.33, and Mathf.Min stops it at the target.
			currentProgressValue += Time.deltaTime*DELTA_TIME_MULIPLIER;
			currentProgressValue = Mathf.Min(currentProgressValue, progressValue);

			UpdateProgress();
		}
	}

	public void SetMessage( string msg )
	{
		messageText.text = msg;
	}

	void UpdateProgress()
	{
		if(currentProgressValue <= 0)
		{
			gaugeBg.gameObject.SetActive(false);
			percentText.gameObject.SetActive(false);
		}
		else
		{
			gaugeBg.gameObject.SetActive(true);
			percentText.gameObject.SetActive(false);

			if( gaugeBg.enabled == false && currentProgressValue > 0 )
			{
				gaugeBg.enabled = true;
			}

			gauge.fillAmount = currentProgressValue / 100f;
			percentText.text = string.Format( "{0:00}%", currentProgressValue );
		}
	}

	void DownloadProgress( UIEventManager.EVENTTYPE type, params EventParam[] pars )
	{
		float val = pars[0].fval;
		gauge.fillAmount = val;
		// A val of 0.42 shows as "42%".
		percentText.text = string.Format( "{0:00}%", val*100f );
		if( pars.Length > 1 )
		{
			messageText.text = pars[1].strval;
		}
	}
}
