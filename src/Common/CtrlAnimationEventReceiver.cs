/*
 * Passes an animation event's string from this object to a chosen target object by message.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class CtrlAnimationEventReceiver : MonoBehaviour
{	
	public GameObject objCallbackTarget;
	///////////////////////////////////////////////////////////////////////////
	// MonoBehaviour functions
	public void OnCallbackAnimationEvent(string _strEvent)
	{
		if ( objCallbackTarget == null )
			return;
		// DontRequireReceiver means a target with no matching method is skipped without an error.
		objCallbackTarget.SendMessage("OnCallbackAnimationEvent", _strEvent, SendMessageOptions.DontRequireReceiver );
	}
};
