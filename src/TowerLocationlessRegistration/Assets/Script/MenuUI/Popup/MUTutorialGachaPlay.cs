/*
 * Animates a tutorial gacha gauge from startPercent toward targetPercent by 0.02 per frame, moving
 * the fill, the percent label and the effect marker together. If the gauge finishes at exactly 1,
 * it then plays the first star and a level-up sound.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class MUTutorialGachaPlay : MonoBehaviour
{
	private const float GAGE_INCREASE_UNIT = 0.02f;
	private const float MIN_GAGE_FX_POS_X = 0f;
	private const float MAX_GAGE_FX_POS_X = 250f;

	[SerializeField]
	private Animator[] starAnimators;

	[SerializeField]
	private Text percentText;

	[SerializeField]
	private Image gaugeImage;

	[SerializeField]
	private RectTransform gageEffectTransform;

	[SerializeField]
	private Image gageEffectNormal;

	[SerializeField]
	private Image gageEffectMoving;

	[SerializeField]
	private float startPercent;

	[SerializeField]
	private float targetPercent = 0.3f;


	IEnumerator Start()
	{
		// All four stars start disabled, so starAnimators needs at least four entries.
		this.starAnimators[0].Play("Disabled");
		this.starAnimators[1].Play("Disabled");
		this.starAnimators[2].Play("Disabled");
		this.starAnimators[3].Play("Disabled");

		do
		{
			gaugeImage.fillAmount = startPercent;
			UpdateGageEffect(startPercent, true);
			// The format "{0:00}%" turns 0.3 into "30%".
			percentText.text = string.Format("{0:00}%", startPercent * 100f);

			this.startPercent += GAGE_INCREASE_UNIT;
			// Clamps the final step onto the target, e.g. 0.29 + 0.02 = 0.31 becomes 0.3, which
			// ends the loop.
			this.startPercent = startPercent > targetPercent ? targetPercent : startPercent;

			yield return null;

		} while (startPercent < this.targetPercent);

		// This exact comparison holds when targetPercent is 1, because the clamp sets startPercent
		// to the target itself.
		if (this.startPercent == 1f)
		{
			this.starAnimators[0].Play("Play");

			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_gacha_levelup));
		}

	}

	private void UpdateGageEffect(float normalized, bool moving = false)
	{
		// Lerp maps 0..1 onto 0..250, so 0.3 puts the effect at x = 75.
		gageEffectTransform.anchoredPosition = new Vector2(Mathf.Lerp(MIN_GAGE_FX_POS_X, MAX_GAGE_FX_POS_X, normalized), 0f);
		gageEffectNormal.enabled = !moving;
		gageEffectMoving.enabled = moving;
	}
}
