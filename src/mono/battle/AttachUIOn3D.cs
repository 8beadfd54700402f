/*
 * Places this object over a 3D transform. It projects the target's world position, plus an offset,
 * through the 3D camera into viewport space, then back out through the 2D camera. SetData stores
 * the cameras, target and offset, picks boss or character handling, and positions the object once.
 * Bosses are repositioned every LateUpdate, while characters keep the position from their SetData
 * call.
 */
using UnityEngine;

public class AttachUIOn3D : MonoBehaviour
{
	public enum AttachType
	{
		Boss,
		Character,
	}

    public Transform ObjAttach = null;
    public Vector3 transPos;
    public Camera d3Camera;
    public Camera d2Camera;

    public Vector3 pos = Vector3.zero;
    public Vector3 pos2 = Vector3.zero;
	private AttachType attachType;

	void Start()
	{
	}

	public void SetData(Camera d2Camera,Camera d3Camera, Transform objAttachTarget)
	{
		this.d3Camera = d3Camera;
		this.d2Camera = d2Camera;
		ObjAttach = objAttachTarget;
		transPos = new Vector3(0, 0, 0);

		// A target counts as a boss only when it carries a CtrlBossBase component.
		attachType = ObjAttach.GetComponent<CtrlBossBase>() != null ? AttachType.Boss : AttachType.Character;

		OnUpdate();
	}

    public void SetData(Camera d2Camera, Camera d3Camera, Transform objAttachTarget, Vector3 moveTrans, bool boss = false)
    {
        this.d3Camera = d3Camera;
        this.d2Camera = d2Camera;
        ObjAttach = objAttachTarget;
        transPos = moveTrans;
		attachType = boss ? AttachType.Boss : AttachType.Character;

		OnUpdate();
	}

	public void releaseData()
	{
		d3Camera = null;
		d2Camera = null;
		ObjAttach = null;
	}
   
    void LateUpdate()
	{
		if (attachType == AttachType.Boss)
		{
			OnUpdate();
		}
	}

    void OnUpdate()
    {
        if (d2Camera && d3Camera && ObjAttach)
        {
            pos2 = ObjAttach.position;
            pos2 += transPos;
            // The viewport z, the distance from the 3D camera, becomes the depth in front of the
            // 2D camera; a target at viewport (0.5, 0.5) lands at the 2D camera's centre.
            pos = d2Camera.ViewportToWorldPoint(d3Camera.WorldToViewportPoint(pos2));
            transform.position = pos;

            if (attachType == AttachType.Boss)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            }
            else
            {
                transform.localPosition = new Vector3(0, transform.localPosition.y, 0);
            }
        }
    }
}
