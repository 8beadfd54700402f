/*
 * Implements PlayerTiltController with no behaviour: the tilt properties only store values, the
 * style is always NONE, Tilting is always false, and the lifecycle calls do nothing.
 */
using UnityEngine;

public class PlayerTiltDummy : PlayerTiltController {
	public float tiltDeltaDist { get; set; }
	public float tiltMaxDist { get; set; }
	public float tiltVelocity { get; set; }
	public float tiltDampping { get; set; }
	public float tiltStopThreshold { get; set; }
	public float tiltMaxRot { get; set; }
	public float tiltRoadSpeed { get; set; }
	public TILT_STYLE tiltStyle { get { return TILT_STYLE.NONE; } }
	public bool Tilting { get { return false; } }

	public void Enter(TiltRoadTrigger.TiltStyle style) { }
	public void Exit() { }
	public void Stop() { }
	public void Initialize(PlayerController Condition) { }
	public void Destroy() { }
}
