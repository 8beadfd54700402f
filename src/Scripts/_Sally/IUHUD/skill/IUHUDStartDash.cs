/*
 * Shows a start-dash indicator while the skill with id 3 is active. On SkillEnable with that id in
 * the second parameter, it plays the show tweens and subscribes to SkillProgressGauge. It fills
 * the gauge with one minus the remaining fraction. It hides and unsubscribes on SkillDisable, or
 * when progress reaches 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IUHUDStartDash : MonoBehaviour
{
	public STweenAlpha bodyTweenAlpha;
	public STweenScale bodyTweenScale;
	public STweenRotate circleEffectTweenRotate;
	public STweenScale iconTweenScale;
    public Image gauge;

	/// <summary>
	/// Compared with the second event parameter in all three handlers.
	/// </summary>
	private const int StartDashSkillId = 3;
	
	private IEnumerator Start()
	{
		while (!GameObjectSingleton<EventManager>.Loaded)
		{
			yield return null;
		}
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillEnable, SkillEnable);
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillDisable, SkillDisable);
	}
	
	private void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillEnable, SkillEnable);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillDisable, SkillDisable);
	}
	
	private void SkillEnable(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (pars[1].ival == StartDashSkillId)
		{
			Show();
			// Progress updates are received only while the indicator is shown.
			EventManager.RegisterListener(EventManager.EVENTTYPE.SkillProgressGauge, SkillProgressGauge);
		}
	}
	
	private void SkillDisable(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (pars[1].ival == StartDashSkillId)
		{
			Hide();
			EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillProgressGauge, SkillProgressGauge);
		}
	}

	private void SkillProgressGauge(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (pars[1].ival == StartDashSkillId)
		{
			// The first parameter is the remaining fraction: 0.4 gives a fill of 0.6, and 1 gives
			// 0 and ends the display.
			float remain = pars[0].fval;
			this.gauge.fillAmount = 1f - remain;
			if (remain >= 1f)
			{
				Hide();
				EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillProgressGauge, SkillProgressGauge);
			}
		}
	}

	private void Show()
	{
		bodyTweenScale.Begin(Vector3.zero, Vector3.one, SimpleTweener.EasingType.LinearEasing);
		bodyTweenAlpha.Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
		circleEffectTweenRotate.Begin();
		iconTweenScale.Begin();
	}

	private void Hide()
	{
		// Fades and shrinks the body to zero and stops the circle rotation.
		bodyTweenAlpha.Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
		bodyTweenScale.Begin(Vector3.one, Vector3.zero, SimpleTweener.EasingType.LinearEasing);
		circleEffectTweenRotate.Stop();
	}
}
