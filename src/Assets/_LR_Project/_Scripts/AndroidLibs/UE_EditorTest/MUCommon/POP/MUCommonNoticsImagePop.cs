/*
 * Shows an image notice downloaded from its URL, with an option to hide it for the rest of the
 * day. Show starts a coroutine that sets up the buttons, waits for the download and only then
 * opens the popup. When the popup finishes hiding with the option checked, the notice's eventId is
 * appended to a comma-separated preference list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MUCommonNoticsImagePop : UEPopup
{
	[SerializeField]
	private RawImage downloadImage;
	[SerializeField]
	private GameObject chekced;
	[SerializeField]
	private GameObject dontShowObject;
	[SerializeField]
	private GameObject goButtonObject;
	[SerializeField]
	private GameObject nextButtonObject;
	[SerializeField]
	private GameObject closeButtonObject;
	private bool donShowToday;
	private LRImageNotice notics;
	/// <summary>
	/// Returns the created popup to the caller. fromBanner switches the popup to a close-only
	/// layout.
	/// </summary>
	public static UEPopup ShowPop(LRImageNotice notics, bool fromBanner = false)
	{
		MUCommonNoticsImagePop instantiateComponent = LRUIManager.GetInstantiateComponent<MUCommonNoticsImagePop>(UIComponents.MENU_CM_NOTICS_IMAGE_POP);
		instantiateComponent.Show(notics, fromBanner);
		return instantiateComponent;
	}
	/// <summary>
	/// The preference is written only after the hide completes, so toggling the option several
	/// times while open records just the final state.
	/// </summary>
	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(null);
		if (this.donShowToday)
		{
			this.AddDonShowList();
		}
	}
	public void OnClicClose()
	{
		if (!this.CompleteShow)
		{
			return;
		}
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void OnClickDonShowToday()
	{
		this.donShowToday = !this.donShowToday;
		this.chekced.SetActive(this.donShowToday);
	}
	public void OnClickGo()
	{
		if (!this.CompleteShow)
		{
			return;
		}
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void Show(LRImageNotice notics, bool fromBanner)
	{
		this.notics = notics;
		base.StartCoroutine(this.SetData(fromBanner));
	}
	private IEnumerator SetData(bool fromBanner)
	{
        this.dontShowObject.SetActive(!fromBanner);
        // From a banner only the close button shows. Otherwise the don't-show toggle and the next
        // button show, and go shows only when the notice uses a shortcut.
        this.goButtonObject.SetActive(!fromBanner && notics.useShortcut);
        this.nextButtonObject.SetActive(!fromBanner);
        this.closeButtonObject.SetActive(fromBanner);
        this.chekced.SetActive(this.donShowToday);
		// The image stays disabled until the download coroutine finishes, and the popup opens
		// whether or not the download succeeded.
		this.downloadImage.enabled = false;
		yield return base.StartCoroutine(this.DownloadImage(this.notics.imageUrl));
		this.downloadImage.enabled = true;
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, false);
	}
	private void AddDonShowList()
	{
		// Reads the stored list, appends this eventId and writes the list back. An id that is
		// already present is added again.
		List<string> donShowList = StringUtil.StringToArray(MUPreference.GetString(LRPreferType.DONT_SHOW_TODAY_LIST), ',');
		donShowList.Add(this.notics.eventId.ToString());
		MUPreference.SetString(LRPreferType.DONT_SHOW_TODAY_LIST, StringUtil.ArrayToString(donShowList, ','));
	}
	private IEnumerator DownloadImage(string url)
	{
		int retryTimes = 3;
		WWW request = new WWW(url);
		do
		{
			retryTimes--;
			yield return request;
		}
		while (request.error != null && retryTimes >= 0);
		// The texture is replaced only when the request has no error; otherwise the RawImage keeps
		// its previous texture.
		if (request.error == null)
		{
			this.downloadImage.texture = request.texture;
		}
		yield break;
	}
}
