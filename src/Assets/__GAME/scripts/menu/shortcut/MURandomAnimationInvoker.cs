/*
 * In Start, and only when an Animator is attached, starts a coroutine that waits a random time
 * between minDelay and maxDelay seconds and then calls Play(0) on that Animator, repeating
 * forever. InvokeShine forwards to the optional MUInvokeShine so callers can trigger its sparkle.
 */
using UnityEngine;
using System.Collections;

public class MURandomAnimationInvoker : MonoBehaviour
{
	public MUInvokeShine invokeShine;

	private  Animator target;

	private Coroutine repeatCoroutine;

	public float minDelay = 2f;

	public float maxDelay = 4f;

	private void Start()
	{
		target =  GetComponent<Animator>();
		if (target != null)
		{
			repeatCoroutine = StartCoroutine(RepeatAnimation());
		}
	}

	private void OnDestory()
	{
		if(repeatCoroutine != null)
		{
			StopCoroutine(repeatCoroutine);
			repeatCoroutine = null;
		}
	}

	public void InvokeShine()
	{
		if(invokeShine != null)
		{
			invokeShine.InvokeShine();
		}
	}

	private IEnumerator RepeatAnimation()
	{
		while (true)
		{
			yield return new WaitForSeconds(GetDelay());
			target.Play(0);
		}
	}

	private float GetDelay()
	{
		// The float overload of Random.Range includes both ends, so with the defaults the delay
		// lies from 2 to 4 seconds.
		return Random.Range(minDelay, maxDelay);
	}
}
