using UnityEngine;

// One boss animator and the action it was last told to play.
public class AnimatorInfo
{
	public Animator ctrlAnimator;
	public ACTION_STATE eActionState = ACTION_STATE.None;
	public float fActionStep;
}
