/*
 * Boss entrance banner: Show waits 2.1 seconds, slides the panel in, and plays a voice line
 * halfway through the 0.3 second tween. Once the panel is shown, the animator's Open trigger fires
 * and the panel hides itself two seconds later.
 */
using UnityEngine;
using System.Collections;

public class IUBossAppear : IUInstanceContainer
{
	private const float TWEEN_DURATION = 0.3f;

	public Animator animator;

	protected override void OnFinishShow(object[] onCompleteParams)
	{
		base.OnFinishShow(null);

		animator.SetTrigger("Open");

		Invoke("Hide", 2f);
	}

	public void Show()
	{
		StartCoroutine(PlaySound());
	}

	private IEnumerator PlaySound()
	{
		yield return new WaitForSeconds(2.1f);

		Show(TWEEN_DURATION);

		yield return new WaitForSeconds(TWEEN_DURATION * 0.5F);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_v_sallybonus));
		yield break;
	}

	private void OnFinishOpen()
	{
		Invoke("Hide", 2f);
	}

	private void Hide()
	{
		Hide(1.1F);
	}
}
