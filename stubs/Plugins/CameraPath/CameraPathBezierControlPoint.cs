// Stand-in for Camera Path's CameraPathBezierControlPoint: a point of the path (its transform gives position and
// rotation), the field of view there, and its bezier handle (offset of the forward handle; the backward one mirrors it).
using UnityEngine;

public class CameraPathBezierControlPoint : MonoBehaviour
{
	public float FOV = 60f;
	public Vector3 controlPoint;
}
