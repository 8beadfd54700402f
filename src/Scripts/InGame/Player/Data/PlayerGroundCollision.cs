/*
 * Raises PlayerGroundCollision when this body hits something on the Ground layer. It does so only
 * while collisionCheck is on, which stays off until CollisionSet(true), and only while the game
 * isn't over.
 */
using UnityEngine;

public class PlayerGroundCollision : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public bool collisionCheck { get; set; }

    public void CollisionSet(bool collisionFlag)
    {
        collisionCheck = collisionFlag;
    }

	private void OnCollisionEnter(Collision col)
	{
        if (InGameManager.IsGameOver)
        {
            return;
        }

		if (collisionCheck
			&& col.gameObject.layer == LayerMask.NameToLayer("Ground"))
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerGroundCollision);
		}
	}
}
