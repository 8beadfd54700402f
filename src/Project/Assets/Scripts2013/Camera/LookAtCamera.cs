/*
 * Keeps this object turned the same way as the main camera each frame, while cameraLookAt is true
 * and a main camera exists.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
	public bool cameraLookAt = true;
    private void OnEnable()
    {
        UpdateLookAt();
    }

	void Update()
    {
		if(Camera.main == null)
        	return;

		if(cameraLookAt == false)
			return;

		Vector3 upVector = Camera.main.transform.rotation * Vector3.up;
		// The target is offset along the camera's forward, so this object copies the camera's
		// orientation instead of pointing at the camera.
		transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.forward, upVector);
	}
	
	void UpdateLookAt()
	{
		if (enabled)
			Update();
	}
}
