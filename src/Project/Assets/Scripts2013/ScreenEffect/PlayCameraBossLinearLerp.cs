/*
 * Linear-lerp camera anchored on a boss: pars[0] must be the boss transform, whose position this
 * object copies on activation and every update, and pars[1] is optionally animated by bossAnim.
 */
using UnityEngine;

public class PlayCameraBossLinearLerp : PlayCameraLinearLerp
{
	public CameraPathBezierAnimator bossAnim;
	Transform xformBoss;
	
	public override void Activate(PlayCameraFrame cameraFrame, params object[] pars)
	{
		xformBoss = pars[0] as Transform;
		
		// Placed on the boss before base.Activate, so any snap there starts from the boss
		// position.
		this.transform.position = xformBoss.transform.position;
		
		base.Activate(cameraFrame, pars);
		
		if (bossAnim != null)
		{
			bossAnim.animationTarget = pars[1] as Transform;
			bossAnim.Play();
		}
	}
	
	public override void UpdateCameraPos(float deltaTime)
	{
		this.transform.position = xformBoss.transform.position;
		
		base.UpdateCameraPos(deltaTime);
	}
}
