/*
 * Fires groups of STween components at random intervals. Each MURandomTween entry gathers its
 * tweens in Init and, on each Update, counts elapsed time toward a random delay and calls Begin on
 * all of them when the delay passes. MURandomTweenInvoker initialises every entry with its own
 * GameObject in Start and feeds them unscaled frame time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MURandomTween
{
	public GameObject tweenObject;
	public bool includeChild;

	public float minDelay = 2f;
	public float maxDelay = 4f;
	
	private float nextInvoke;
	private float currentTime;
	private List<STween> tweens;
	
	/// <summary>
	/// A null tweenObject falls back to the invoker's own GameObject, so entries can be left empty
	/// in the Inspector.
	/// </summary>
	public void Init(GameObject parent)
	{
		if ( tweenObject == null )
		{
			tweenObject = parent;
		}
		
		tweens = new List<STween>();
		tweens.AddRange(tweenObject.GetComponents<STween>());
		if ( includeChild )
		{
			tweens.AddRange(tweenObject.GetComponentsInChildren<STween>());
		}
	}
	
	public void Update(float time)
	{
		// Nothing runs until Init has built the list.
		if ( tweens == null )
		{
			return;
		}

		// Zero marks that a new delay is needed; after each firing it is reset to zero so the next
		// wait is drawn fresh.
		if ( nextInvoke == 0f )
		{
			nextInvoke = UnityEngine.Random.Range(minDelay, maxDelay);
		}
		else
		{
			currentTime += time;
			if ( currentTime > nextInvoke )
			{
				foreach( STween tween in tweens )
				{
					tween.Begin();
				}
				
				nextInvoke = 0f;
				currentTime = 0;
			}
		}
	}
}

public class MURandomTweenInvoker : MonoBehaviour
{
    [SerializeField]
	private MURandomTween[] tweens;
    
    // Use this for initialization
    void Start()
    {
        CommonDebugLog.Log("MURandomTweenInvoker "+gameObject.name);
		foreach( MURandomTween tween in tweens )
		{
			tween.Init( gameObject );
		}
    }
    
    // Update is called once per frame
    void Update()
    {
		foreach( MURandomTween tween in tweens )
		{
			// Unscaled time keeps the random tweens firing while Time.timeScale is zero.
			tween.Update( Time.unscaledDeltaTime );
		}
    }
}
