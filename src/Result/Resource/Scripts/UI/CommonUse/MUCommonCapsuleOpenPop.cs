/*
 * Builds a popup holding one capsule item per reward, ordered normal, then rainbow, then gold, and
 * reveals them in sequence. Show stores the lists and creates the items at once. When the show
 * tween ends, OnCompleteShow takes one of two paths. In auto mode it plays every appear animation,
 * opens each capsule in turn and then shows the OK button. Otherwise it plays the appear
 * animations and offers an open-all button. Each item calls CheckOpenAll when it finishes opening,
 * and hiding the popup runs the caller's close callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MUCommonCapsuleOpenPop : UEPopup {

	/// <summary>
	/// Seconds between successive capsules when they are shown or opened in sequence.
	/// </summary>
	private const float OPEN_INTERVAL = .25f;

	public delegate void DelOnClosePop();

	[SerializeField]
	private GameObject textMsgText;
	[SerializeField]
	private GameObject okayButton;
	[SerializeField]
	private GameObject openAllButton;
	[SerializeField]
	private GameObject touchText;
	
	[SerializeField]
	private GridLayoutGroup resultParent;
	[SerializeField]
	private GameObject capsuleResultPrefab;
	
	private List<LRReward> normalRewardList;
	/// <summary>
	/// Show always sets this to an empty list, so this entry point builds no rainbow capsules.
	/// </summary>
	private List<LRReward> rainbowRewardList;
	private List<LRReward> goldRewardList;
	private List<MUCommonCapsuleItem> capsuleItemList;

	/// <summary>
	/// When true, capsules open by themselves and CanOpenWithItemTouch refuses opening by touch.
	/// </summary>
	private bool autoOpen;
	private DelOnClosePop onClosePop;


	/// <summary>
	/// Both lists must be non-null, because ShowResult iterates them right away.
	/// </summary>
	public static void ShowPop(List<LRReward> normalList, List<LRReward> goldList, DelOnClosePop onClosePop) {
		MUCommonCapsuleOpenPop capsulePop = LRUIManager.GetInstantiateComponent<MUCommonCapsuleOpenPop>(UIComponents.MENU_CM_OPEN_CAPSULE_POP);
		capsulePop.Show(normalList, goldList, onClosePop);
	}


	protected override void OnCompleteShow(object[] onCompleteParms) {
		base.OnCompleteShow(onCompleteParms);
		
		if(autoOpen) {
			StartCoroutine(ShowAndOpenCoroutine());
		} else {
			ShowOpenAllButton();
			StartCoroutine(ShowCoroutine());
		}
	}
	
	
	protected override void OnCompleteHide(object[] onCompleteParms) {
		base.OnCompleteHide(onCompleteParms);

		if(onClosePop != null) {
			onClosePop();
		}
	}
	
	
	public void Show(List<LRReward> normalList, List<LRReward> goldList, DelOnClosePop onClosePop) {
		// 팝업 기본 속성
		base.Show(DEFAULT_TWEEN_DURATION, true);

		// Show always turns auto open on, so OnCompleteShow takes the auto path after this call.
		autoOpen = true;

		normalRewardList = normalList;
		rainbowRewardList = new List<LRReward>();
		goldRewardList = goldList;
		this.onClosePop = onClosePop;

		ShowResult();
	}


	public void OnClickOkay() {
		Hide(DEFAULT_TWEEN_DURATION, true);
	}


	public void OnClickOpenAll() {
		// The button is hidden first so a second open-all run cannot start. Capsules that are
		// already open are skipped.
		openAllButton.gameObject.SetActive(false);
		StartCoroutine(OpenAllCoroutine());
	}


	public bool CanOpenWithItemTouch() {
		return !autoOpen;
	}


	public void CheckOpenAll() {
		// allOpened stays true only if every item reports Opened, which includes an empty list.
		// isOpened turns true once any item is open. With three capsules and one open, the OK
		// button stays hidden and so does the touch hint.
		bool allOpened = true;
		bool isOpened = false;

		foreach(MUCommonCapsuleItem item in capsuleItemList) {
			if(!item.Opened) {
				allOpened = false;
			} else {
				isOpened = true;
			}
		}

		if(allOpened) {
			ShowOkayButton();
		}

		touchText.SetActive(!isOpened);
	}
	

	private void ShowResult() {
		openAllButton.gameObject.SetActive(false);
		okayButton.gameObject.SetActive(false);
		// The message text appears only in manual mode.
		textMsgText.SetActive(!autoOpen);
		
		capsuleItemList = new List<MUCommonCapsuleItem>();

		foreach(LRReward reward in normalRewardList) {
			capsuleItemList.Add(AddResult(CapsuleType.Normal, reward));
		}
		foreach(LRReward reward in rainbowRewardList) {
			capsuleItemList.Add(AddResult(CapsuleType.Rainbow, reward));
		}
		foreach(LRReward reward in goldRewardList) {
			capsuleItemList.Add(AddResult(CapsuleType.Gold, reward));
		}

		resultParent.SetLayoutHorizontal();
	}
	

	private MUCommonCapsuleItem AddResult(CapsuleType type, LRReward reward) {
		GameObject itemObject = Instantiate(capsuleResultPrefab) as GameObject;
		
		// Scale and position are reset after reparenting so the grid alone controls where each
		// item sits.
		itemObject.GetComponent<RectTransform>().SetParent(resultParent.transform);
		itemObject.GetComponent<RectTransform>().localScale = Vector3.one;
		itemObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
		itemObject.GetComponent<MUCommonCapsuleItem>().SetReward(type, reward);

		return itemObject.GetComponent<MUCommonCapsuleItem>();
	}


	private IEnumerator ShowCoroutine() {
		foreach(MUCommonCapsuleItem capsuleResultItem in capsuleItemList) {
			capsuleResultItem.PlayShow();
			yield return new WaitForSeconds(OPEN_INTERVAL);
		}

		yield break;
	}


	private IEnumerator ShowAndOpenCoroutine() {
		foreach(MUCommonCapsuleItem capsuleResultItem in capsuleItemList) {
			capsuleResultItem.PlayShow();
			yield return new WaitForSeconds(OPEN_INTERVAL);
		}

		// This extra pause means the first open starts (count + 1) × 0.25 s after showing begins;
		// four capsules give 1.25 s.
		yield return new WaitForSeconds(OPEN_INTERVAL);

		foreach(MUCommonCapsuleItem capsuleResultItem in capsuleItemList) {
			if(!capsuleResultItem.Opened) {
				capsuleResultItem.OpenCapsule();
				yield return new WaitForSeconds(OPEN_INTERVAL);
			}
		}

		yield return new WaitForSeconds(OPEN_INTERVAL);
		// This fires 0.25 s after the last open starts, which is on a timer and not when that
		// capsule's roughly 0.9 s sequence finishes.
		ShowOkayButton();
	}


	private IEnumerator OpenAllCoroutine() {
		foreach(MUCommonCapsuleItem capsuleResultItem in capsuleItemList) {
			if(!capsuleResultItem.Opened) {
				capsuleResultItem.OpenCapsule();
				yield return new WaitForSeconds(OPEN_INTERVAL);
			}
		}
	}


	private void ShowOpenAllButton() {
		okayButton.gameObject.SetActive(false);
		openAllButton.gameObject.SetActive(true);
	}


	private void ShowOkayButton() {
		openAllButton.gameObject.SetActive(false);
		okayButton.gameObject.SetActive(true);
	}
}
