/*
 * A fixed-offset linear camera that stops following once StickToCamera is called. It then tweens a
 * given transform to the FlyDie spot node's position and gives it that node's rotation.
 */
using UnityEngine;


public class PlayCameraFlyDie : PlayCameraLinear
{
	private SimpleTweener flyLocalTweener = new SimpleTweener();
	private TweenLerp<Vector3> flyLocalTweenValue;

	private Transform flyTarget;
	private bool stopCamera;

	public override CameraSelector.CAMERATYPE CameraType { get { return CameraSelector.CAMERATYPE.FlyDie; } }


	protected override void Update()
	{
		// While the tween runs, each frame moves flyTarget to the tweened position.
		if(!flyLocalTweener.Completed)
		{
			flyLocalTweener.Update(Time.deltaTime);

			flyTarget.position = flyLocalTweenValue.Value;
		}
	}

	public override void Activate(PlayCameraFrame cameraFrame, params object[] pars)
	{
		base.Activate(cameraFrame, pars);

		stopCamera = false;
	}

	public override void Deactivate()
	{
		base.Deactivate();

		flyLocalTweener.Kill();
	}

	public override void UpdateSelectorPos(float deltaTime, Transform cameraBase)
	{
		if(!stopCamera)
			base.UpdateSelectorPos(deltaTime, cameraBase);
	}

	public override void UpdateCameraPos(float deltaTime)
	{
		if(!stopCamera)
			base.UpdateCameraPos(deltaTime);
	}

	/// <summary>
	/// The node's position is read once here, so the tween ends where the node was at this call.
	/// Setting stopCamera makes UpdateSelectorPos and UpdateCameraPos skip the base class until the
	/// next Activate.
	/// </summary>
	public void StickToCamera(Transform flyTarget, SimpleTweener.EasingComplete completeCallback, float time, SimpleTweener.EasingType type, params object[] funcParam)
	{
		this.flyTarget = flyTarget;

		Transform node = cameraFrame.GetSpotNode(CameraSpotNode.NODETYPE.FlyDie);
		this.flyTarget.eulerAngles = node.eulerAngles;

		flyLocalTweener.Reset(time, type, completeCallback, funcParam);
		flyLocalTweenValue = flyLocalTweener.CreateTween(this.flyTarget.position, node.position);

		stopCamera = true;
	}
}
