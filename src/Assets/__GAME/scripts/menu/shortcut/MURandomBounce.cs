/*
 * Scale tween that restarts itself. It schedules Begin after a random delay between minDelay and
 * maxDelay seconds on Start and again after each tween completes. Disabling cancels the pending
 * start.
 */
using UnityEngine;

public class MURandomBounce : STweenScale
{

	public float minDelay = 2f;

	public float maxDelay = 8f;

	protected override void Start()
    {
        base.Start();
		Invoke("Begin", Random.Range(minDelay, maxDelay));
    }

    protected override void OnCompleteTween(params object[] onCompleteParams)
    {
        base.OnCompleteTween(onCompleteParams);
		Invoke("Begin", Random.Range(minDelay, maxDelay));
    }
	
	private void OnDisable()
	{
		// Re-enabling does not reschedule Begin, since only Start and a completed tween schedule
		// it.
		CancelInvoke("Begin");
	}
}
