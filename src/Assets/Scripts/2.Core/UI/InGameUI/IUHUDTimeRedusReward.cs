/*
 * Reward fly-in for the time-reduce item. After the base Start finishes, it listens for AddItemGet
 * and, for TimeReduce only, launches a spinning reward instance from the player's rigidbody
 * position. When the base animation completes, the animator on endTransform plays.
 */
using UnityEngine;
using System.Collections;

public class IUHUDTimeRedusReward : IUHUDRewardBase
{
	public IUHUDTimeRedusReward()
	{

	}


	#region OVERRIDE_METHODS

	public override IEnumerator Start()
	{
		// Registration waits for the base Start, so the base setup is done before any reward is
		// shown.
		yield return StartCoroutine(base.Start());

		EventManager.RegisterListener(EventManager.EVENTTYPE.AddItemGet, OnEventTimeRedus);
	}

	void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddItemGet, OnEventTimeRedus);
	}

	public override void ShowReward(GameObject instance, Transform startTransform, Transform endTransform = null)
	{
		base.ShowReward(instance, startTransform, endTransform);
		instance.GetComponent<STweenRotate>().Begin();
	}


	public override void OnCompleteRewardAnimation(object[] onCompleteParms)
	{
		base.OnCompleteRewardAnimation(onCompleteParms);


		endTransform.GetComponent<Animator>().Play(0);
	}

	#endregion


	public void OnEventTimeRedus(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		InGameItemType item = (InGameItemType)pars[0].ival;

		if (item == InGameItemType.TimeReduce)
		{
			ShowReward(GetInstance(), PlayerController.RigidbodyTransform);
		}
	}




}
