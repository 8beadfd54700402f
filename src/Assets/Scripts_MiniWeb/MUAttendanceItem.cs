/*
 * Renders one day cell of an attendance reward board: the reward amount, its icon, and whether
 * that day is marked. The owner assigns the login event through the write-only LRLoginEvent
 * property, then calls SetState; that order matters because SetData reads the event at once. A day
 * that is neither done nor shown keeps its off image and no stamp. The day shown now gets a
 * delayed stamp animation with sound, while earlier done days play the "On" stamp state at once
 * and silently.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MUAttendanceItem : MonoBehaviour
{
	[SerializeField]
	private Image onImage;

	[SerializeField]
	private Image offImage;

	[SerializeField]
	private Image rewardImage;

	[SerializeField]
	private Text amountText;

	[SerializeField]
	private GameObject stamp;

	private LRLoginEvent loginEvent;

	private bool isDone;

	private bool isShow;

	public LRLoginEvent LRLoginEvent
	{
		set
		{
			this.loginEvent = value;
		}
	}

	public void SetState(bool done, bool show)
	{
		this.isDone = done;
		this.isShow = show;
		this.SetData();
	}

	private void SetData()
	{
		// Point 7 shows the amount with an x prefix, so amount 3 gives "x3". Every other point
		// uses culture-grouped digits, so 1500 gives "1,500" under an en-US style culture.
		if (this.loginEvent.point == 7)
		{
			this.amountText.text = string.Format("x{0}", this.loginEvent.amount);
		}
		else
		{
			this.amountText.text = this.loginEvent.amount.ToString("n0");
		}
		// Done or shown both count as lit. The stamp is only ever activated here, never
		// deactivated, so a reused cell that was lit before keeps its stamp.
		bool flag = this.isDone || this.isShow;
		this.onImage.enabled = flag;
		this.offImage.enabled = !flag;
		if (flag)
		{
			this.stamp.SetActive(true);
			if (this.isShow)
			{
				base.StartCoroutine(this.ShowStamp());
			}
			else
			{
				this.stamp.GetComponentInChildren<Animator>().Play("On");
			}
		}
		// Categories outside these four leave the previous override sprite and scale as they were,
		// though SetNativeSize below still runs.
		switch (this.loginEvent.category)
		{
		case ItemCategory.MATERIAL:
			this.rewardImage.overrideSprite = MUMaterialSpriteManager.GetSprite(this.loginEvent.itemId);
			this.rewardImage.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
			break;
		case ItemCategory.CURRENCY:
		case ItemCategory.EFFECT:
		case ItemCategory.TICKET:
			this.rewardImage.overrideSprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Mail, this.loginEvent.itemId, string.Empty);
			this.rewardImage.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			break;
		}
		this.rewardImage.SetNativeSize();
	}

	/// <summary>
	/// Waits half a second, then plays the "Play" stamp state and the stamp sound once.
	/// </summary>
	private IEnumerator ShowStamp()
	{
		yield return new WaitForSeconds(0.5f);
		this.stamp.GetComponentInChildren<Animator>().Play("Play");
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_stamp));
		yield break;
	}
}
