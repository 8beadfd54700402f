/*
 * Popup listing one MURushHackTutorialItem per tutorial entry, built after the show animation
 * completes. On hide it marks completion, deactivates itself and calls any onCompleteHide
 * callback.
 */
using UnityEngine;

public class MURushHackTutorialPop : UEPopup 
{
#region UI components
	[SerializeField]
	UEListContainer listContainer;
#endregion

	public override void Show(float tweenDuration, bool usingScaleAnim)
	{
		base.Show (tweenDuration, usingScaleAnim);
	}

	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);

		SetData();
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		completeHide = true;
		gameObject.SetActive (false);
		if (onCompleteHide != null)
		{
			onCompleteHide ();
		}
	}

	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	void SetData()
	{
		listContainer.InitListData(GameInfoManager.GetTutorials().Count, (index, item) =>
		{
			item.GetComponent<MURushHackTutorialItem>().TutorialIndex = index;
		});
	}
}
