// Stand-in for Camera Path's CameraPathBezierAnimator: while playing, moves and turns its animationTarget along the
// bezier over pathTime seconds (game time), in the direction and repetition of its mode; sets the FOV of a camera
// target; at the end of a once/reverse run it raises AnimationFinished and starts nextAnimation on the same target.
using UnityEngine;

public class CameraPathBezierAnimator : MonoBehaviour
{
	public enum modes
	{
		once,
		loop,
		reverse,
		reverseLoop,
		pingPong
	}

	public delegate void AnimationFinishedEventHandler();
	public event AnimationFinishedEventHandler AnimationFinished;

	public CameraPathBezier bezier;
	public Transform animationTarget;
	public bool isCamera = true;
	public modes mode = modes.once;
	public float pathTime = 10f;
	public CameraPathBezierAnimator nextAnimation;

	private bool playing;
	private float _percentage;
	private bool pingPongBack;

	public float percentage
	{
		get { return _percentage; }
	}

	private bool Reversed
	{
		get { return mode == modes.reverse || mode == modes.reverseLoop; }
	}

	void Awake()
	{
		if (bezier == null)
			bezier = GetComponent<CameraPathBezier>();
		_percentage = Reversed ? 1f : 0f;
	}

	// A finished run starts again from its beginning.
	public void Play()
	{
		if ((mode == modes.once && _percentage >= 1f) || (mode == modes.reverse && _percentage <= 0f))
			Rewind();
		playing = true;
	}

	public void Stop()
	{
		playing = false;
	}

	public void Rewind()
	{
		_percentage = Reversed ? 1f : 0f;
		pingPongBack = false;
		UpdateTarget();
	}

	void Update()
	{
		if (!playing)
			return;
		float step = pathTime > 0f ? Time.deltaTime / pathTime : 1f;
		bool finished = false;
		switch (mode)
		{
			case modes.once:
				_percentage = Mathf.Min(1f, _percentage + step);
				finished = _percentage >= 1f;
				break;
			case modes.reverse:
				_percentage = Mathf.Max(0f, _percentage - step);
				finished = _percentage <= 0f;
				break;
			case modes.loop:
				_percentage = Mathf.Repeat(_percentage + step, 1f);
				break;
			case modes.reverseLoop:
				_percentage = Mathf.Repeat(_percentage - step, 1f);
				break;
			case modes.pingPong:
				_percentage += pingPongBack ? -step : step;
				if (_percentage >= 1f || _percentage <= 0f)
				{
					_percentage = Mathf.Clamp01(_percentage);
					pingPongBack = !pingPongBack;
				}
				break;
		}
		UpdateTarget();
		if (!finished)
			return;
		playing = false;
		if (AnimationFinished != null)
			AnimationFinished();
		if (nextAnimation != null)
		{
			nextAnimation.animationTarget = animationTarget;
			nextAnimation.Rewind();
			nextAnimation.Play();
		}
	}

	private void UpdateTarget()
	{
		if (animationTarget == null || bezier == null || bezier.numberOfControlPoints == 0)
			return;
		animationTarget.position = bezier.GetPathPosition(_percentage);
		animationTarget.rotation = bezier.GetPathRotation(_percentage);
		if (isCamera)
		{
			Camera cam = animationTarget.GetComponent<Camera>();
			if (cam != null)
				cam.fieldOfView = bezier.GetPathFOV(_percentage);
		}
	}
}
