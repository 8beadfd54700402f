/*
 * Plays one of four scripted moves on the local position, chosen by nPatterType, and runs a
 * bounce-eased scale tween alongside. OnStartJumpPattern stores the callback and end points,
 * precomputes what the chosen coroutine reads, and starts that coroutine by name after stopping
 * any earlier run of it. Each coroutine invokes the callback when it finishes, so a callback must
 * be supplied. Update advances the scale tween from vecScaleStart to vecScaleEnd over
 * fScaleDuration.
 */
using UnityEngine;
using System.Collections;

public class CtrlMovePattern : MonoBehaviour
{
	public int nPatterType = 0;
	
	public float fJumpYMin = 5f;
	public float fJumpYMax = 6f;
	public float fBaseJumpHeight = 5f;
	public float fBaseJumpTime = 0.4f;
	
	public Vector3 vecJumpStartPos = Vector3.zero;
	public Vector3 vecJumpEndPos = Vector3.zero;
	
	public Vector3 vecScaleStart = Vector3.zero;
	public Vector3 vecScaleEnd = Vector3.zero;
	public float fScaleDuration = 0f;
	
	private Transform m_objTransform;
	private float m_fJumpMaxY = 0;
	
	private float m_fSpeedX = 0f;
	private float m_fSpeedY = 0f;
	private float m_fSpeedZ = 0f;
	private float m_fGravitySpeed = 0f;
	private float m_fJumpEndTime = 0f;
	private float m_fJumpHeight = 0f;
	private float m_fLandHeight = 0f;
	private float m_fJumpTime = 0f;
	
	private float m_fTimerJump = 0f;
	
	private float m_fTrajectoryHeight = 0;
	
	/// <summary>
	/// Scales the sine phase in the two down patterns; the default 1 gives a full half-wave or
	/// quarter-wave.
	/// </summary>
	public float m_fLerpEndTime = 1f;

	private SimpleTweener moveTween = new SimpleTweener();
	private TweenLerp<Vector3> moveTweenValue;
	
	private CallbackPatternComplete m_delCallbackPatternComplete;
	
	private void Awake()
	{
		m_objTransform = transform;
	}
	
	private void Update()
	{
		//Scale 트윈
		if (!moveTween.Completed)
		{
			moveTween.Update(Time.deltaTime);
			m_objTransform.localScale = moveTweenValue.Value;
		}
	}
	
	public void OnStartJumpPattern(Vector3 _vecStart, Vector3 _vecEnd, CallbackPatternComplete _delCallback)
	{
		m_delCallbackPatternComplete = _delCallback;
		
		// Identical start and end points keep the previously set vecJumpStartPos and
		// vecJumpEndPos.
		if (_vecStart != _vecEnd)
		{
			vecJumpStartPos = _vecStart;
			vecJumpEndPos = _vecEnd;	
		}
		
		m_fTimerJump = 0;
		m_fJumpMaxY = UnityEngine.Random.Range(fJumpYMin, fJumpYMax);
		
		//Jump
		if (nPatterType == 0)
		{
			// Example with start y 0, end y 0, a random peak of 5 and the defaults 5 and 0.4. The
			// jump height is 5, and the time to the peak is 5 * 0.4 / 5 = 0.4. Gravity is 2 * 5 /
			// 0.16 = 62.5, and the launch speed is sqrt(2 * 62.5 * 5) = 25.
			m_fLandHeight = vecJumpEndPos.y - vecJumpStartPos.y;
			m_fJumpHeight = m_fJumpMaxY - vecJumpStartPos.y;
			
			m_fJumpTime = m_fJumpHeight * fBaseJumpTime / fBaseJumpHeight;
			
			m_fGravitySpeed = 2 * m_fJumpHeight / (m_fJumpTime * m_fJumpTime);
			
			
			m_fSpeedY = Mathf.Sqrt(2 * m_fGravitySpeed * m_fJumpHeight);
			
			//공식에 나오지 않았지만 결국 착지 예상 시간이 필요하다.
			float a = m_fGravitySpeed;
			float b = -2 * m_fSpeedY;
			float c = 2 * m_fLandHeight;
			m_fJumpEndTime = (-b + Mathf.Sqrt(b * b - 4 * a * c)) / (2 * a);
			// x and z move at constant speed so they cover the start-to-end offset in exactly the
			// landing time.
			m_fSpeedZ = -(vecJumpStartPos.z - vecJumpEndPos.z) / m_fJumpEndTime;
			m_fSpeedX = -(vecJumpStartPos.x - vecJumpEndPos.x) / m_fJumpEndTime;
			
			StopCoroutine("PlayJumpPattern");
			StartCoroutine("PlayJumpPattern");
		}
		//DownPattern
		else if (nPatterType == 1)
		{
			m_fTrajectoryHeight = -(vecJumpStartPos.y - vecJumpEndPos.y);
			StopCoroutine("PlayDownPattern");
			StartCoroutine("PlayDownPattern");
		}
		//ZPattern
		else if (nPatterType == 2)
		{
			// The Z pattern runs at a constant height: start y is replaced by end y, so the lerp
			// only moves x and z.
			Vector3 vecValue = vecJumpStartPos;
			vecValue.y = vecJumpEndPos.y;
			vecJumpStartPos = vecValue;
			
			StopCoroutine("PlayZPattern");
			StartCoroutine("PlayZPattern");
		}
		//DownPattern One Way
		else if (nPatterType == 3)
		{
			m_fTrajectoryHeight = -(vecJumpStartPos.y - vecJumpEndPos.y);
			StopCoroutine("PlayDownOneWayPattern");
			StartCoroutine("PlayDownOneWayPattern");
		}
		
		//Scale 용
		m_objTransform.localScale = vecScaleStart;
		moveTween.Reset(fScaleDuration, new EasingObject.EasingPosition(EasingObject.BounceEasingOut));
		moveTweenValue = moveTween.CreateTween(vecScaleStart, vecScaleEnd);
    }

	IEnumerator PlayJumpPattern()
	{
		float fX = 0f;
		float fY = 0f;
		float fZ = 0f;
		
		while (m_fTimerJump < m_fJumpEndTime)
		{
			fX = vecJumpStartPos.x + m_fSpeedX * m_fTimerJump;
			//위
			fY = vecJumpStartPos.y + m_fSpeedY * m_fTimerJump - m_fGravitySpeed * Mathf.Pow(m_fTimerJump, 2) * 0.5f;
			fZ = vecJumpStartPos.z + m_fSpeedZ * m_fTimerJump;
			
			m_objTransform.localPosition = new Vector3(fX, fY, fZ);
		
			m_fTimerJump += Time.deltaTime;
			yield return 0;
        }
		
		m_objTransform.localPosition = vecJumpEndPos;
		
		m_delCallbackPatternComplete();
    }
	
	private IEnumerator PlayDownPattern()
	{
		Vector3 vecCurPos = Vector3.zero;
		float fLerpPos = 0f;
		
		m_fTimerJump = 0f;
		
		while (fLerpPos < 1f)
		{
			fLerpPos = Mathf.InverseLerp(0f, fBaseJumpTime, m_fTimerJump);
			
			vecCurPos = Vector3.Lerp(vecJumpStartPos, vecJumpEndPos, fLerpPos);
			// m_fTrajectoryHeight is end.y - start.y. With m_fLerpEndTime 1, y reaches end.y
			// halfway and is back at start.y at the end. The final position is not snapped to
			// vecJumpEndPos.
			vecCurPos.y = vecJumpStartPos.y + m_fTrajectoryHeight * Mathf.Sin(fLerpPos * m_fLerpEndTime * Mathf.PI);
			
			m_objTransform.localPosition = vecCurPos;
		
			m_fTimerJump += Time.deltaTime;

			yield return null;
		}
		
		m_delCallbackPatternComplete();
	}
	
	private IEnumerator PlayZPattern()
	{
		Vector3 vecCurPos = Vector3.zero;
		
		m_fTimerJump = 0f;
		float fLerpPos = 0f;

		while (fLerpPos < 1f)
		{	
			fLerpPos = Mathf.InverseLerp(0f, fBaseJumpTime, m_fTimerJump);
			
			vecCurPos = Vector3.Lerp(vecJumpStartPos, vecJumpEndPos, fLerpPos);

			//Z
			vecCurPos += new Vector3(0f, -PlayerController.RunCtrl.Speed * Time.deltaTime, 0);
			
			m_objTransform.localPosition = vecCurPos;
		
			m_fTimerJump += Time.deltaTime;
			yield return null;
		}
		
		m_objTransform.localPosition = vecJumpEndPos;
		
		m_delCallbackPatternComplete();
	}
	
	private IEnumerator PlayDownOneWayPattern()
	{
		Vector3 vecCurPos = Vector3.zero;
		float fLerpPos = 0f;

		m_fTimerJump = 0f;
		
		while (fLerpPos < 1f)
		{
			fLerpPos = Mathf.InverseLerp(0f, fBaseJumpTime, m_fTimerJump);
			
			vecCurPos = Vector3.Lerp(vecJumpStartPos, vecJumpEndPos, fLerpPos);
			// The quarter sine wave with m_fLerpEndTime 1 goes from start.y at 0 to end.y at 1,
			// with no return.
			vecCurPos.y = vecJumpStartPos.y + m_fTrajectoryHeight * Mathf.Sin(fLerpPos * m_fLerpEndTime * Mathf.PI / 2);
			
			m_objTransform.localPosition = vecCurPos;
		
			m_fTimerJump += Time.deltaTime;
			yield return null;
		}
		
		m_delCallbackPatternComplete();
	}
	
	public delegate void CallbackPatternComplete();
}
