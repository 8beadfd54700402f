/*
 * Moves its parent object once the player enters this trigger. Forward and Back slide it at 5
 * units per second with no end. Right_1 and Down_1 move it at 2 units per second until it has
 * shifted one 1.5-unit lane.
 */
using UnityEngine;

public class ObstacleMoveScript : MonoBehaviour
{
	public ObstacleMoveType type;
	
	private Vector3 moveDir;


	/// <summary>
	/// Lane width; Right_1 and Down_1 shift by m_nMoveLineCnt times this, which is 1.5 units.
	/// </summary>
	private float m_nBaseLoadWidth = 1.5f;
	private float m_nTargetPosX;
	private float m_nTargetPosY;

	private int m_nMoveLineCnt;

	private Vector3 m_vTempV3;

	//----------------------------------------
	// MonoBehaviour functions
	//----------------------------------------

	private void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player"))	// Tag가 Player일 경우
		{
			SetMove();
		}
	}

	private void SetMove()	// 이동 설정
	{
		switch (type)
		{
			case ObstacleMoveType.Back:
				moveDir = Vector3.back;
				break;
			case ObstacleMoveType.Forward:
				moveDir = Vector3.forward;
				break;
			case ObstacleMoveType.Right_1:
				m_nMoveLineCnt = 1;
				// The target comes from the current position, so each new Player entry sets a
				// fresh target one lane further on.
				m_nTargetPosX = gameObject.transform.parent.transform.localPosition.x + m_nMoveLineCnt * m_nBaseLoadWidth;
				moveDir = Vector3.right;
				break;
			case ObstacleMoveType.Down_1:
				m_nMoveLineCnt = 1;
				m_nTargetPosY = gameObject.transform.parent.transform.localPosition.y - m_nMoveLineCnt * m_nBaseLoadWidth;
				moveDir = Vector3.down;
				break;
		}
	}

	private void FixedUpdate()
	{
		switch (type)
		{
		case ObstacleMoveType.Forward:
		case ObstacleMoveType.Back:
			// Translate works in the parent's own axes; moveDir stays zero until SetMove runs, so
			// nothing moves before the player arrives.
			gameObject.transform.parent.transform.Translate (moveDir * Time.smoothDeltaTime * 5f);
			break;
		case ObstacleMoveType.Right_1:
			// Example: a start x of 0 gives a target of 1.5, reached in about 0.75 s at 2 units
			// per second, after which x is clamped to exactly 1.5.
			if (gameObject.transform.parent.transform.localPosition.x >= m_nTargetPosX)
			{
				moveDir = Vector3.zero;
				m_vTempV3 = gameObject.transform.parent.transform.localPosition;
				m_vTempV3.x = m_nTargetPosX;
				gameObject.transform.parent.transform.localPosition = m_vTempV3;
			}
			else
			{
				gameObject.transform.parent.transform.Translate (moveDir * Time.smoothDeltaTime * 2f);
			}
			break;
		case ObstacleMoveType.Down_1:
			if (gameObject.transform.parent.transform.localPosition.y <= m_nTargetPosY)
			{
				moveDir = Vector3.zero;
				m_vTempV3 = gameObject.transform.parent.transform.localPosition;
				m_vTempV3.y = m_nTargetPosY;
				gameObject.transform.parent.transform.localPosition = m_vTempV3;
			}
			else
			{
				gameObject.transform.parent.transform.Translate (moveDir * Time.smoothDeltaTime * 2f);
			}
			break;
		}
	}
}
