using UnityEngine;

public class NpcTarget : MonoBehaviour
{			
	public Animation targetAnim;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void StartTarGetAnimation()
	{
		if(targetAnim != null)
			targetAnim.Play ();
	}
}
