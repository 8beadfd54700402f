/*
 * Shows a fading reward popup at the player's rigidbody position each time a boss battle timer
 * event reports that time was added, after the base class has finished its own Start.
 */
using UnityEngine;
using System.Collections;

public class IUHUDBossTimeRedusReward : IUHUDRewardBase
{
    public override IEnumerator Start()
    {
        // The base Start runs to completion first, so the base setup is done before any timer
        // event can reach this listener.
        yield return StartCoroutine(base.Start());

        EventManager.RegisterListener(EventManager.EVENTTYPE.BossBattleTimer, OnEventTimeRedus);
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossBattleTimer, OnEventTimeRedus);
    }

    /// <summary>
    /// 부모의 리워드 출력 함수 오버 라이딩함
    /// </summary>
    public override void ShowReward(GameObject instance, Transform startTransform, Transform endTransform = null)
    {
        base.ShowReward(instance, startTransform);

        // This fades the popup's alpha from 1 to 0 on a linear curve.
        instance.GetComponent<STweenAlpha>().Begin(1, 0, SimpleTweener.EasingType.LinearEasing);
    }

	public void OnEventTimeRedus(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Events whose second parameter is false show nothing.
		bool timeAdd = pars[1].bval;

		if (timeAdd)
		{
			ShowReward(GetInstance(), PlayerController.RigidbodyTransform);
		}
	}
}
