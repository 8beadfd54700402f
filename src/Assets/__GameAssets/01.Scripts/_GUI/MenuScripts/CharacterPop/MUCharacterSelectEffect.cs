/*
 * Plays the character-select effect by starting the optional particle system and then every
 * assigned X-scale, Y-scale and alpha tween.
 */
using UnityEngine;

public class MUCharacterSelectEffect : MonoBehaviour
{
	#region Inspector Variables

	[SerializeField]
	private ParticleSystem particleEffect;
	[SerializeField]
	private STweenScaleX[] tweenScaleXs;
	[SerializeField]
	private STweenScaleY[] tweenScaleYs;
	[SerializeField]
	private STweenAlpha[] tweenAlphas;

	#endregion

	#region Public functions

	public void PlayEffect()
	{
		// The particle system is optional. The tween arrays are iterated without any null check.
		if(particleEffect != null)
		{
			particleEffect.Play(true);
		}

		foreach(STweenScaleX tween in  tweenScaleXs)
		{
			tween.Begin();
		}

		foreach(STweenScaleY tween in tweenScaleYs)
		{
			tween.Begin();
		}

		foreach(STweenAlpha tween in tweenAlphas)
		{
			tween.Begin();
		}
	}


	#endregion
}
