// Stand-in for Camera Path's CameraPathBezier: the path through its control points, one cubic bezier segment
// between each pair of points (handles from the points), position, rotation and FOV at a percentage (0..1) of it.
using UnityEngine;

public class CameraPathBezier : MonoBehaviour
{
	public CameraPathBezierControlPoint[] controlPoints = new CameraPathBezierControlPoint[0];

	public int numberOfControlPoints
	{
		get { return controlPoints.Length; }
	}

	// Segment index and position inside it for a percentage of the whole path.
	private int Segment(float percentage, out float t)
	{
		int segments = controlPoints.Length - 1;
		float f = Mathf.Clamp01(percentage) * segments;
		int i = Mathf.Min(Mathf.FloorToInt(f), segments - 1);
		t = f - i;
		return i;
	}

	public Vector3 GetPathPosition(float percentage)
	{
		if (controlPoints.Length < 2)
			return controlPoints.Length == 1 ? controlPoints[0].transform.position : transform.position;
		float t;
		int i = Segment(percentage, out t);
		Vector3 p0 = controlPoints[i].transform.position;
		Vector3 p3 = controlPoints[i + 1].transform.position;
		Vector3 p1 = p0 + controlPoints[i].controlPoint;
		Vector3 p2 = p3 - controlPoints[i + 1].controlPoint;
		float u = 1f - t;
		return p0 * (u * u * u) + p1 * (3f * u * u * t) + p2 * (3f * u * t * t) + p3 * (t * t * t);
	}

	public Quaternion GetPathRotation(float percentage)
	{
		if (controlPoints.Length < 2)
			return controlPoints.Length == 1 ? controlPoints[0].transform.rotation : transform.rotation;
		float t;
		int i = Segment(percentage, out t);
		return Quaternion.Slerp(controlPoints[i].transform.rotation, controlPoints[i + 1].transform.rotation, t);
	}

	public float GetPathFOV(float percentage)
	{
		if (controlPoints.Length < 2)
			return controlPoints.Length == 1 ? controlPoints[0].FOV : 60f;
		float t;
		int i = Segment(percentage, out t);
		return Mathf.Lerp(controlPoints[i].FOV, controlPoints[i + 1].FOV, t);
	}
}
