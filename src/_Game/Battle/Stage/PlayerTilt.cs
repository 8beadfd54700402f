/*
 * Declares a player tilt controller contract: settable distance, velocity, damping, threshold,
 * rotation and road-speed values, a read-only style and tilting flag, and Enter, Exit and Stop
 * calls.
 */
using UnityEngine;


#region PlayerTiltController
public interface PlayerTiltController
{
	float tiltDeltaDist { get; set;}
	float tiltMaxDist { get; set;}
	float tiltVelocity { get; set;}
	float tiltDampping { get; set;}
	float tiltStopThreshold { get; set;}
	float tiltMaxRot { get; set;}
	float tiltRoadSpeed { get; set; }
	TILT_STYLE tiltStyle { get; }
	bool Tilting { get; }

	void Enter(TiltRoadTrigger.TiltStyle style);
	void Exit();
	void Stop();
}
#endregion
