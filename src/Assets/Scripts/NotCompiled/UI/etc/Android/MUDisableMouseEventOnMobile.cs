/*
 * Turns off the StandaloneInputModule on this GameObject at start; one must be attached.
 */
using UnityEngine;

public class DisableMouseEventOnMobile : MonoBehaviour 
{
	void Start () 
	{
		UnityEngine.EventSystems.StandaloneInputModule standaoneInputModule = this.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>();
		standaoneInputModule.enabled = false;
	}
	
	void Update () 
	{
	
	}
}
