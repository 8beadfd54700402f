/*
 * Previews a jump arc in the Scene view. A caller passes a transform and the jump settings to
 * DrawGizmos, which stores the start position, facing direction and total jump time from
 * CommonUtil.GetTotalJumpTime and turns drawing on. OnDrawGizmos then samples
 * CommonUtil.GetJumpPathPosition along that time and joins the samples with lines until
 * FinishDrawGizmos turns drawing off.
 */
using UnityEngine;

public class DrawJumpPath : MonoBehaviour
{

	private static DrawJumpPath instance;
	private float time;

	/// <summary>
	/// Uses the component already in the scene if there is one, otherwise creates a GameObject
	/// named _DrawJumpPath to hold it.
	/// </summary>
	public static DrawJumpPath Instance {
		get {
			if (instance == null) {
				instance = GameObject.FindObjectOfType<DrawJumpPath> ();
				if (instance == null) {
					instance = new GameObject ("_DrawJumpPath").AddComponent<DrawJumpPath> ();
				}
			}
			return instance;
		}
	}

	private float height;
	private float up_distance;
	private float up_run_speed;
	private float stay_distance;
	private float stay_run_speed;
	private float down_distance;
	private float down_run_speed;
	private Vector3 startPos;
	private Vector3 forward;

	public bool drawGizmos;

	public void DrawGizmos(Transform target, float height, float up_distance, float up_run_speed, float stay_distance, float stay_run_speed,
		float down_distance, float down_run_speed) {
		// The start pose is taken once, so moving the target later does not change the drawn arc
		// until DrawGizmos is called again.
		forward = target.forward;
		startPos = target.position;
		this.height = height;
		this.up_distance = up_distance;
		this.up_run_speed = up_run_speed;
		this.stay_distance = stay_distance;
		this.stay_run_speed = stay_run_speed;
		this.down_distance = down_distance;
		this.down_run_speed = down_run_speed;
		time = CommonUtil.GetTotalJumpTime(this.up_distance, this.up_run_speed, this.stay_distance, this.stay_run_speed,
			this.down_distance, this.down_run_speed);
		drawGizmos = true;
	}

	public void FinishDrawGizmos() {
		drawGizmos = false;
	}

	private void OnDrawGizmos() {
		if (!drawGizmos) {
			return;
		}
		float frame = 0;
		Vector3 from = Vector3.zero;
		Vector3 to = Vector3.zero;
		// The step is 1% of the total time, so a 2-second jump gives steps of 0.02 and about 101
		// samples. A zero or negative time returns here, which also keeps the while loop from
		// running without advancing.
		float fps = time * 0.01f;
		if (fps <= 0f) {
			return;
		}
		while (frame <= time) {
			from = to;
			to = CommonUtil.GetJumpPathPosition(
				startPos,
				forward,
				height,
				up_distance,
				up_run_speed,
				stay_distance,
				stay_run_speed,
				down_distance,
				down_run_speed,
				frame);
			// The first sample only seeds the line, so no segment is drawn from the world origin.
			if (frame > 0) {
				Gizmos.DrawLine(from, to);
			}
			frame += fps;
		}
	}
}
