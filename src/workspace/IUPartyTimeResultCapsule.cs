/*
 * A list item that shows a capsule closed and later reveals its reward. Setting ResultReward
 * copies the capsule type and reward, then SetData shows the capsule sprite and hides the reward
 * image and text, filling them from the reward's material if there is one. OpenCapsule marks the
 * item opened and starts a coroutine that waits, plays a sound, shows the reward and plays the
 * "Open" animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class IUResultRewardItem : UEListComponent
{
	[SerializeField]
	private Sprite[] capsuleSprite;

	[SerializeField]
	private Image capsuleImage;
	[SerializeField]
	private Image rewardImage;
	[SerializeField]
	private Image rewardBgImage;
	[SerializeField]
	private Image rewardCoverImage;
	[SerializeField]
	private Sprite[] rewardBgSprites;
	[SerializeField]
	private Sprite[] rewardCoverSprites;

	[SerializeField]
	private Text rewardText;

	private CapsuleType type;
	private LRCapsuleReward reward;
	/// <summary>
	/// Set before the coroutine starts, so a second OpenCapsule call during the delay does nothing.
	/// </summary>
	private bool opened;

	public IUResultReward ResultReward
	{
		set
		{
			this.type = value.type; 
			this.reward = value.reward;

			SetData();
		}
	}

	public void OpenCapsule(float delay = 0f)
	{
		if(opened)
			return;

		opened = true;

		StartCoroutine(PlayOpen(delay));
	}

	public bool Opened
	{
		get
		{
			return opened;
		}
	}

	void SetData()
	{
		capsuleImage.gameObject.SetActive(true);
		// The capsule type's integer value indexes capsuleSprite, so the array needs one entry per
		// type in enum order.
		capsuleImage.sprite = capsuleSprite[(int)type];
		capsuleImage.SetNativeSize();

		rewardImage.gameObject.SetActive(false);
		rewardText.gameObject.SetActive(false);

		if(reward.material != null)
		{
			rewardImage.sprite = MUMaterialSpriteManager.GetSprite(reward.material.itemId);
			rewardImage.SetNativeSize();
			// Grades start at 1, so grade 1 uses index 0 and grade 3 uses index 2.
			rewardBgImage.sprite = rewardBgSprites[reward.material.grade - 1];
			rewardBgImage.SetNativeSize();
			rewardCoverImage.sprite = rewardCoverSprites[reward.material.grade - 1];
			rewardCoverImage.SetNativeSize();
			rewardText.text = reward.material.name;
		}
	}

	IEnumerator PlayOpen(float delay)
	{
		yield return new WaitForSeconds(delay);

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_capsule_open));

		rewardImage.gameObject.SetActive(true);
		rewardText.gameObject.SetActive(true);

		// Needs an Animator on this GameObject with a state named "Open".
		GetComponent<Animator>().Play("Open");

		opened = true;
	}

	void SetItemMode(Sprite icon, string rewardName, Vector3 iconScale)
	{
		rewardImage.transform.localScale = iconScale;
		rewardImage.sprite = icon;
		rewardImage.SetNativeSize();
		rewardText.text = rewardName;
	}
}
