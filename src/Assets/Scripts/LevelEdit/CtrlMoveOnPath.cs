/*
 * Moves either its own transform or an assigned map object along one of three lane waypoint paths
 * taken from the current road and the next road. OnStartMoveOnPath rebuilds the Left, Center and
 * Right lists. SetChangeLine then finds the segment under the current position, and SetWayPoint
 * fixes that segment's end point and direction. Each Update steps toward the end point at a base
 * speed times a rate that OnCheckPlayerDistance recomputes from the distance to the player; on
 * arrival the index moves to the next segment. When no segment is left, SetWayPoint rebuilds the
 * path from the roads and finds the position on it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CtrlMoveOnPath : MonoBehaviour
{
	public float fLocalMoveSpeed = 0f;
	public float fRotationSpeed = 10f;
	
	public float fPlayerDistance = 10f;
	public bool bCheckPlayerDistance = false;
	
	/// <summary>
	/// When set, this map object is moved and rotated instead of this component's transform.
	/// </summary>
	public MapObjectData parentMapObjectPrefab { get; set; }
	
	/// <summary>
	/// Builds every lane list back to front; see AddLane.
	/// </summary>
	public bool bIsReverse = false;
	
	//for camera
	[HideInInspector]
	public Transform objModeler;
	
	//for object
	public bool isOnlyZMove = false;
	
	
	
	//참조
	private Transform m_objTransform = null;
	
	//path way point
	private List<Vector3> m_listWayPointLeft = new List<Vector3>();
	private List<Vector3> m_listWayPointCenter = new List<Vector3>();
	private List<Vector3> m_listWayPointRight = new List<Vector3>();
	
	//실시간 거리
	private float m_fCurDis = 0f;
	
	private eLineType m_eCurLineType = eLineType.Center;
	/// <summary>
	/// -1 means not moving: Update returns at once until SetChangeLine finds a segment.
	/// </summary>
	private int m_iCurWayPointIndex = -1;
	
	public Vector3 vecCurDir
	{
		get
		{
			return m_vecDir;
		}
	}
	
	private Vector3 m_vecCurPos = Vector3.zero;
	private Vector3 m_vecStartPos = Vector3.zero;
	private Vector3 m_vecEndPos = Vector3.zero;
	private Vector3 m_vecDir = Vector3.zero;
	private Vector3 m_vecMovePathDir = Vector3.zero;
	
	//회전만
	private Quaternion m_rotTarget = Quaternion.identity;
	
	//카메라 속도
	private float m_fMoveSpeed = 0f;
	
	//카메라 비율
	private float m_fMoveSpeedRate = 1f;
	public float fMoveSpeedRate
	{
		get
		{
			return m_fMoveSpeedRate;
		}
	}
	
	/// <summary>
	/// Dot product between the direction from the player and the current path direction, kept from
	/// the last distance check.
	/// </summary>
	private float m_fMovePathDot = 0f;
	
	
	private void Dispose()
	{
		objModeler = null;
		m_objTransform = null;
		m_listWayPointLeft = null;
		m_listWayPointCenter = null;
		m_listWayPointRight = null;
	}
	
	private void OnDestroy()
	{
		Dispose();
	}
	
	private void Awake()
	{
		m_objTransform = transform;
	}
	
	/// <summary>
	/// Once set, Update no longer rotates the object and OnCheckPlayerDistance uses the
	/// slower-when-near speed formula. The shown code never clears it.
	/// </summary>
	private bool m_isReverseCamera = false;
	public void SetReverseCamera()
	{
		m_isReverseCamera = true;
	}
	
	private void Disable()
	{
		OnStopMoveOnPath();
	}
	
	public void Update()
	{
		//이동
		if (m_iCurWayPointIndex == -1) return;
		
		//카메라 속도
		if (fLocalMoveSpeed == 0f)
		{
			// A zero fLocalMoveSpeed means follow the player's run speed. The rate used here is
			// the one computed by the previous frame's distance check.
			m_fMoveSpeed = PlayerController.RunCtrl.Speed * m_fMoveSpeedRate;
		}
		else
		{
			m_fMoveSpeed = fLocalMoveSpeed * m_fMoveSpeedRate;
		}
		
		if (parentMapObjectPrefab == null)
		{
			m_vecCurPos = m_objTransform.position;
			m_objTransform.position = Vector3.MoveTowards(m_vecCurPos, m_vecEndPos, m_fMoveSpeed * Time.deltaTime);
			
			//회전
			if (!m_isReverseCamera)
			{
				//월드-로테이션
				m_rotTarget = Quaternion.LookRotation(m_vecDir);
				m_objTransform.rotation = Quaternion.Slerp(m_objTransform.rotation, m_rotTarget, fRotationSpeed * Time.deltaTime);
			}
		}
		else
		{
			m_vecCurPos = parentMapObjectPrefab.worldPosition;
			
			// If the object's forward has any x component, the end point's z is pinned to the
			// current z; otherwise a z component pins the end x. This removes one axis from the
			// remaining move.
			if (isOnlyZMove == true)
			{
				//XY방향으로 최초이동 시 나머지 값 유지
				Vector3 vec = gameObject.transform.forward;
				if (vec.x != 0f)
				{
					m_vecEndPos.z = m_vecCurPos.z;
				}
				else if (vec.z != 0f)
				{
					m_vecEndPos.x = m_vecCurPos.x;
				}
			}
			
			parentMapObjectPrefab.SetWorldPosition(Vector3.MoveTowards(m_vecCurPos, m_vecEndPos, m_fMoveSpeed * Time.deltaTime));
			
			//회전
			if (!m_isReverseCamera)
			{
				//월드-로테이션
				m_rotTarget = Quaternion.LookRotation(m_vecDir);
				// The slerp starts from this component's own rotation but writes the map object's
				// rotation.
				parentMapObjectPrefab.SetWorldRotation(Quaternion.Slerp(m_objTransform.rotation, m_rotTarget, fRotationSpeed * Time.deltaTime));
			}
		}
		
		//도착
		if (m_vecEndPos == m_vecCurPos)
		{
			m_iCurWayPointIndex++;
			RefreshTargetWayPoint();
		}
		else
		{
			OnCheckPlayerDistance();
		}
	}
	
	/// <summary>
	/// Always resets the rate to 1 first, so a disabled check leaves plain speed.
	/// </summary>
	private void OnCheckPlayerDistance()
	{
		//카메라 비율 원복
		m_fMoveSpeedRate = 1f;
		
		if (bCheckPlayerDistance == false || fPlayerDistance == 0f) return;
		
		if (parentMapObjectPrefab == null)
		{
			m_vecCurPos = m_objTransform.position;
		}
		else
		{
			m_vecCurPos = parentMapObjectPrefab.worldPosition;
		}
		
		m_vecMovePathDir = m_vecCurPos - PlayerController.BaseTransform.position;
		m_fCurDis = Mathf.Abs(m_vecMovePathDir.magnitude);

		// A target 50 units or more away is snapped to fPlayerDistance from the player along the
		// same direction. m_fCurDis keeps the old, longer value for the rest of this call.
		if (m_fCurDis >= 50f)
		{
			if (parentMapObjectPrefab == null)
			{
				m_objTransform.position = PlayerController.BaseTransform.position + m_vecMovePathDir.normalized * fPlayerDistance;
			}
			else
			{
				parentMapObjectPrefab.SetWorldPosition(PlayerController.BaseTransform.position + m_vecMovePathDir.normalized * fPlayerDistance);
			}
		}

		m_vecMovePathDir.Normalize();

		//내적계산
		m_fMovePathDot = Vector3.Dot(m_vecMovePathDir, m_vecDir);

		// When the player-to-object direction is within about 0.999 of parallel to the path, the
		// straight distance is kept; otherwise CommonUtil recomputes it from the two directions.
		if (m_fMovePathDot >= 0.999f && m_fMovePathDot <= 1f || //같은방향
		    m_fMovePathDot >= -1f && m_fMovePathDot <= -0.999f) //반대방향
		{
		}
		else
		{
			m_fCurDis = CommonUtil.GetCrossDisAFromLineAB(m_vecDir * -1f, m_vecMovePathDir * -1f, m_fCurDis);
		}
		
		// Example with fPlayerDistance 10. In reverse mode, a distance of 5 gives rate 0.5.
		// Otherwise the rate is 2 - d/10: 5 gives 1.5, 10 gives 1, and 15 gives 0.5.
		if (m_isReverseCamera)
		{
			//경로일직선상 캐릭터에서 멀어지면 속도 - 뒤에서
			m_fMoveSpeedRate = m_fCurDis / (fPlayerDistance);
		}
		else
		{
			//경로일직선상 캐릭터에서 멀어지면 속도 + 앞에서
			m_fMoveSpeedRate = 1f + (1f - m_fCurDis / (fPlayerDistance));
		}
	}
	
	public void OnStartMoveOnPath(eLineType _eLineType)
	{
		OnCreatePath();
		
		SetChangeLine(_eLineType);
	}
	
	public void OnStopMoveOnPath()
	{
		ClearRoadPatternInfo();
	}
	
	/// <summary>
	/// Index -1 here means the position lies on no segment of that lane, and the lists are cleared.
	/// </summary>
	public void SetChangeLine(eLineType _eLineType)
	{
		m_eCurLineType = _eLineType;
		
		if (parentMapObjectPrefab == null)
		{
			m_iCurWayPointIndex = GetWayPointIndexByPos(m_objTransform.position, m_eCurLineType);
		}
		else
		{
			m_iCurWayPointIndex = GetWayPointIndexByPos(parentMapObjectPrefab.worldPosition, m_eCurLineType);
		}
		
		if (m_iCurWayPointIndex == -1)
		{
			OnStopMoveOnPath();
		}
		else
		{
			RefreshTargetWayPoint();
		}
	}
	
	private void RefreshTargetWayPoint()
	{
		SetWayPoint(m_eCurLineType, m_iCurWayPointIndex);
	}
	
	/// <summary>
	/// Returns the index of the segment start for the segment the position lies on, or -1. It also
	/// overwrites the shared m_vecCurPos, m_fCurDis and m_vecDir, so a call through
	/// GetLineTypeByPos changes the direction Update rotates toward until SetWayPoint runs again.
	/// </summary>
	private int GetWayPointIndexByPos(Vector3 _vPos, eLineType _eLine)
	{
		if (_eLine == eLineType.None) return -1;
		
		m_vecCurPos = _vPos;
		
		Vector3 vecPos = Vector3.zero;
		Vector3 vecPos2 = vecPos;
		Vector3 vecValue = vecPos;
		float fWayDis = 0f;
		
		List<Vector3> listVectorTemp = GetListWayPoint(_eLine);
		int iIndex = -1;
		
		for (int i = 0; i < listVectorTemp.Count; ++i)
		{
			if (i == listVectorTemp.Count - 1) continue;
			vecPos = listVectorTemp[i];
			vecPos2 = listVectorTemp[i + 1];

			// Coordinates within 1 unit of zero on x or z are snapped to 0, both for the position
			// and for the segment ends. y is never snapped and still counts in the distances.
			if (Mathf.Abs(m_vecCurPos.x) < 1f) m_vecCurPos.x = 0f;
			if (Mathf.Abs(m_vecCurPos.z) < 1f) m_vecCurPos.z = 0f;
			
			if (Mathf.Abs(vecPos.x) < 1f) vecPos.x = 0f;
			if (Mathf.Abs(vecPos.z) < 1f) vecPos.z = 0f;
			
			if (Mathf.Abs(vecPos2.x) < 1f) vecPos2.x = 0f;
			if (Mathf.Abs(vecPos2.z) < 1f) vecPos2.z = 0f;			

			if (Vector3.Distance(vecPos, vecPos2) < 1f) continue;
			
			// Being within 1 unit of either end matches that point directly; matching the far end
			// of the last segment gives the last index, which is rejected below.
			if (Vector3.Distance(m_vecCurPos, vecPos) < 1f)
			{
				iIndex = i;
				break;
			}
			
			if (Vector3.Distance(m_vecCurPos, vecPos2) < 1f)
			{
				iIndex = i + 1;
				break;
			}

			vecValue = vecPos2 - vecPos;
			fWayDis = vecValue.magnitude;

			m_fCurDis = (m_vecCurPos - vecPos).magnitude;
			
			// A position farther from the segment start than the segment's length is tested
			// against the next segment.
			if (m_fCurDis > fWayDis) continue; //다음 웨이포인트 확인
			
			m_vecDir = vecPos2 - m_vecCurPos;
			float fDot = Vector3.Dot(m_vecDir.normalized, vecValue.normalized);
			fDot = Mathf.Abs(fDot);
			
			// The direction from the position to the segment end must stay within about 26 degrees
			// of the segment. Example: segment (0,0,0) to (0,0,10) and position (0,0,4) gives a
			// dot of 1, so index 0 is returned. Position (3,0,4) gives (-3,0,6), a dot of about
			// 0.894, so it does not match.
			if (fDot > 0.9f)
			{
				iIndex = i;
				break;
			}
		}
		
		if (iIndex == -1) return -1;
		
		if (iIndex == listVectorTemp.Count - 1) return -1;
		
		return iIndex;
	}
	
	//target waypoint
	private void SetWayPoint(eLineType _eLineType, int _iWayPointIndex)
	{
		if (parentMapObjectPrefab == null)
		{
			m_vecCurPos = m_objTransform.position;
		}
		else
		{
			m_vecCurPos = parentMapObjectPrefab.worldPosition;
		}
		
		List<Vector3> listVectorTemp = GetListWayPoint(_eLineType);
		
		// Searches forward from the given index for the first segment longer than 0.001. That
		// segment sets the start point, end point, unit direction and index.
		if (_iWayPointIndex >= 0 && _iWayPointIndex < listVectorTemp.Count - 1)
		{
			for (int i = _iWayPointIndex; i < listVectorTemp.Count; ++i)
			{
				if (i == listVectorTemp.Count - 1) continue;
				
				m_vecStartPos = listVectorTemp[i];
				m_vecEndPos = listVectorTemp[i + 1];	
				
				if (m_vecStartPos != m_vecEndPos)
				{
					m_vecDir = (m_vecEndPos - m_vecStartPos);
					
					if (Mathf.Abs(m_vecDir.magnitude) < 0.001f) continue; //0
					
					m_vecDir.Normalize();
					m_iCurWayPointIndex = i;
					
					return;
				}
			}
		}
		
		// No segment is left. The path is rebuilt from the current roads and the lane is looked up
		// again from the current position.
		m_iCurWayPointIndex = -1;
		OnStartMoveOnPath(m_eCurLineType);
	}
	
	private List<Vector3> GetListWayPoint(eLineType _eLineType)
	{
		switch (_eLineType)
		{
		case eLineType.Left:
			return m_listWayPointLeft;
		case eLineType.Center:
			return m_listWayPointCenter;
		case eLineType.Right:
			return m_listWayPointRight;
		}
		
		return null;
	}
	
	private void ClearRoadPatternInfo()
	{
		//초기화
		m_iCurWayPointIndex = -1;
		m_eCurLineType = eLineType.Center;
		
		m_listWayPointLeft.Clear();
		m_listWayPointCenter.Clear();
		m_listWayPointRight.Clear();
	}
	
	/// <summary>
	/// Only the current road and, when it is active, the next road feed the lists, so the path
	/// never reaches beyond those two roads.
	/// </summary>
	public void OnCreatePath()
	{
		//초기
		ClearRoadPatternInfo();
		
		//시작
		AddRoadInfo(RoadPatternSpawner.CurRoad);
		
		//다음
		if (RoadPatternSpawner.NextRoad != null && RoadPatternSpawner.NextRoad.gameObject.activeSelf)
		{
			AddRoadInfo(RoadPatternSpawner.NextRoad);
		}
	}
	
	private void AddRoadInfo(RoadInfoBase _roadInfo)
	{
		if (_roadInfo == null) return;
		
		RoadPrefabInfo roadPrefabInfo = _roadInfo.roadPrefabInfo;
		
		if (null != roadPrefabInfo)
		{
			AddLane(eLineType.Left, roadPrefabInfo .roadWaypointInfo.EnumWaypoints(eLineType.Left, false));
			AddLane(eLineType.Center, roadPrefabInfo .roadWaypointInfo.EnumWaypoints(eLineType.Center, false));
			AddLane(eLineType.Right, roadPrefabInfo .roadWaypointInfo.EnumWaypoints(eLineType.Right, false));
		}
	}
	
	private void AddLane(eLineType _eLineType, IEnumerable<Vector3> waypts)
	{
		List<Vector3> listWayPointTemp = new List<Vector3>();
		
		// Each point is inserted at index 0. One road's points end up reversed, and the next
		// road's points land in front of the current road's, giving one list that runs backwards
		// over both roads.
		if (bIsReverse)
		{
			List<Vector3> listWayPointReversTemp;
			
			if (_eLineType == eLineType.Left)
			{
				listWayPointReversTemp = m_listWayPointLeft;
			}
			else if (_eLineType == eLineType.Center)
			{
				listWayPointReversTemp = m_listWayPointCenter;
			}
			else
			{
				listWayPointReversTemp = m_listWayPointRight;
			}
			
			foreach (var v in waypts)
			{
				listWayPointReversTemp.Insert(0, v);
			}
		}
		else
		{
			foreach (var v in waypts)
			{
				listWayPointTemp.Add(v);
			}
			
			if (_eLineType == eLineType.Left)
			{
				m_listWayPointLeft.AddRange(listWayPointTemp);
			}
			else if (_eLineType == eLineType.Center)
			{
				m_listWayPointCenter.AddRange(listWayPointTemp);
			}
			else if (_eLineType == eLineType.Right)
			{
				m_listWayPointRight.AddRange(listWayPointTemp);
			}
		}
	}
	
	/// <summary>
	/// The lanes are tested in the order Left, Center, Right, so a position that fits several lanes
	/// reports the first.
	/// </summary>
	public eLineType GetLineTypeByPos(Vector3 _vecPos)
	{
		if (GetWayPointIndexByPos(_vecPos, eLineType.Left) != -1)
		{
			return eLineType.Left;
		}
		else if (GetWayPointIndexByPos(_vecPos, eLineType.Center) != -1)
		{
			return eLineType.Center;
		}
		else if (GetWayPointIndexByPos(_vecPos, eLineType.Right) != -1)
		{
			return eLineType.Right;
		}
		
		return eLineType.None;
	}
}
