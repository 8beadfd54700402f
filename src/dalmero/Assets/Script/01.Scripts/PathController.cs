/*
 * Moves the player along three lane paths, each driven by a PathInfo tweener that owns a run base
 * and a jump base. The player is parented to the current lane's active base (curPath). Each frame,
 * Update refreshes the player position, advances any lane-change lerp and speed lerp, and then
 * advances only the current lane's tweener. SetWaypoints loads all lanes from a road piece and may
 * switch to the jump base when the road drops. Lane changes find the matching time on the target
 * lane from a point shifted sideways by RoadWidth. End of path goes through PrePathCompleted,
 * which can veto OnPathCompleted.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathController : MonoBehaviour
{
    /// <summary>
    /// Speed that maps to a timeScale of 1 on every lane.
    /// </summary>
    private const float BASE_SPEED = 10f;

    // Road Width
    public static float RoadWidth { get; set; }

    public delegate void PathCompletionDelegate();
    public delegate void ChangeCompletionDelegate();
    /// <summary>
    /// Returning false stops OnPathCompleted from firing for that lane.
    /// </summary>
    public delegate bool PrePathCompletionDelegate(eLineType type);

    public PrePathCompletionDelegate PrePathCompleted;
    public PathCompletionDelegate OnPathCompleted;

    private eLineType currentLane;

    /// <summary>
    /// A lane change fails when the target run base is more than this much higher than the current
    /// one.
    /// </summary>
    private float FALL_DIE_LANE_CHANGE_HEIGHT = 0.5f;

    private Dictionary<eLineType, PathInfo> pathInfo = new Dictionary<eLineType, PathInfo>();

    // controllable speed
    private float speed;
    /// <summary>
    /// Target local position of the player inside a lane; lane changes replace its y with the
    /// player's current local y.
    /// </summary>
    private Vector3 playerOffset;
    /// <summary>
    /// Lerp of the player's local position during a lane change; it is idle while elapsed is at or
    /// past duration.
    /// </summary>
    private LANECHANGE laneChange;
    /// <summary>
    /// Gradual speed change; a duration of 0 means no change is in progress.
    /// </summary>
    private FLOATLERP changeSpeed;

    // Private Methods Implementation

    private void Initialize()
    {

    }

    private void Destroy()
    {

    }


    // MonoBehaviour Support Methods Implementation

    private void Awake()
    {
        //전체 레인
        foreach (eLineType line in System.Enum.GetValues(typeof(eLineType)))
        {
            // Every enum value except None and Max gets a PathInfo with base speed 10 and rotate
            // speed 8.
            if (line == eLineType.None || line == eLineType.Max)
            {
                continue;
            }

            pathInfo[line] = new PathInfo(line.ToString(), BASE_SPEED, 8f);
        }

        // Built with elapsed at float.MaxValue so no change is active; LaneChangeSpeed then sets a
        // duration of 0.1 s.
        laneChange = new LANECHANGE(0);

        changeSpeed.duration = 0f;
        PlayerOffset = Vector3.zero;
        LaneChangeSpeed = 0.1f;
    }

    private void Start()
    {
        this.currentLane = eLineType.Center;
    }

    private void Update()
    {
        // Called before the lane tweener advances this frame.
        PlayerController.PreUpdatePlayerPosition();

        if (laneChange.On)
        {
            laneChange.Update(this.transform, Time.deltaTime);
        }
        
        // Example: SetSpeed(20, 2) from speed 10; after 1 s the lerp gives 15, so each lane's
        // timeScale is 1.5, and at 2 s it ends at exactly 20.
        if (changeSpeed.duration > 0f)
        {
            changeSpeed.elapsed += Time.deltaTime;
            if (changeSpeed.elapsed >= changeSpeed.duration)
            {
                SetSpeed(changeSpeed.to);
                changeSpeed.duration = 0f;
            }
            else
            {
                SetSpeed(Mathf.Lerp(changeSpeed.from, changeSpeed.to, changeSpeed.elapsed / changeSpeed.duration));
            }
        }

        // Only the current lane advances; the other lanes keep their last position until they
        // become current.
        pathInfo[currentLane].Update(Time.deltaTime);
    }

    // Public Methods Implementation

    // current lane
    public eLineType CurrentLane
    {
        get { return currentLane; }
    }

    // change speed
    public float Speed
    {
        get { return speed; }
        set
        {
            // A direct assignment cancels any gradual change in progress.
            changeSpeed.duration = 0;
            SetSpeed(value);
        }
    }

    // change speed gradually
    public void SetSpeed(float t_speed, float duration)
    {
        // A duration of 0 applies the speed at once; otherwise Update lerps from the current
        // speed.
        if (duration == 0)
            SetSpeed(t_speed);
        else
        {
            changeSpeed.from = speed;
            changeSpeed.to = t_speed;
            changeSpeed.duration = duration;
            changeSpeed.elapsed = 0;
        }
    }

    public Vector3 LanePosition
    {
        get
        {
            return pathInfo[currentLane].transform.position;
        }
    }

    public float LaneChangeSpeed
    {
        get
        {
            return laneChange.duration;
        }

        set
        {
            laneChange.duration = value;
        }
    }

    public Vector3 PlayerOffset
    {
        set
        {
            playerOffset = value;
        }
    }

    /// <summary>
    /// Returns float.MaxValue while the player is on the jump base; otherwise returns the height of
    /// pos above the run base.
    /// </summary>
    public float GetFallDownDistance(Vector3 pos)
    {
        if (!pathInfo[currentLane].Running)
        {
            return float.MaxValue;
        }
        return pos.y - pathInfo[currentLane].runBase.position.y;
    }

    public Transform GetRunObject(eLineType laneType)
    {
        return pathInfo[laneType].runBase;
    }

    public Transform GetJumpObject(eLineType laneType)
    {
        return pathInfo[laneType].jumpBase;
    }

    // Start Moving
    public void Play()
    {
        pathInfo[currentLane].Play();
    }

    // Stop All Lane To reset
    public void Stop()
    {
        foreach (KeyValuePair<eLineType, PathInfo> line in pathInfo)
        {
            line.Value.Pause();
        }
    }

    // Stop Player only
    public void Pause()
    {
        pathInfo[currentLane].Pause();
    }
    public void Resume()
    {
        pathInfo[currentLane].Play();
    }

    public float GetNormalizedPosition()
    {
        return pathInfo[currentLane].GetPercectOnPath();
    }

    /// <summary>
    /// lookWaypoint is true only around this seek, so any rotation update in that window snaps with
    /// LookAt instead of slerping.
    /// </summary>
    public void seekTweenePosition(float normalizedTime)
    {
        pathInfo[currentLane].lookWaypoint = true;
        pathInfo[currentLane].Play(normalizedTime);
        pathInfo[currentLane].lookWaypoint = false;
    }

    public void SetRoad(RoadInfoBase road, bool updatePos = false)
    {
        SetWaypoints(road.roadPrefabInfo.roadWaypointInfo, road.cachedTransform, updatePos);
    }

    /// <summary>
    /// Reads the height at the end of the old current-lane path and at the start of the new one,
    /// then loads all three lanes, reparents the player, and resumes the current lane.
    /// </summary>
    public void SetWaypoints(RoadWaypointInfo waypoints, Transform parent, bool updatePos)
    {
        float u_beforeHeight = 0f;
        float u_afterHeight = 0f;

        if (pathInfo != null && pathInfo[currentLane] != null)
        {
            u_beforeHeight = pathInfo[currentLane].GetLastWaypointsHeight();
        }
        pathInfo[eLineType.Left].SetWaypoints(waypoints.GetWaypoints(eLineType.Left), parent);
        pathInfo[eLineType.Center].SetWaypoints(waypoints.GetWaypoints(eLineType.Center), parent);
        pathInfo[eLineType.Right].SetWaypoints(waypoints.GetWaypoints(eLineType.Right), parent);

        if (pathInfo != null && pathInfo[currentLane] != null)
        {
            u_afterHeight = pathInfo[currentLane].GetFirstWaypointsHeight();
        }

        // The player follows the current lane's active base, which is the run base or the jump
        // base.
        this.transform.parent = pathInfo[currentLane].transform;
        this.transform.localRotation = Quaternion.identity;

        if (updatePos)
        {
            // Resets the player to playerOffset and clears the rotation of every run base and jump
            // base.
            this.transform.localPosition = playerOffset;
                        
            pathInfo[eLineType.Left].runBase.localRotation = Quaternion.identity;
            pathInfo[eLineType.Center].runBase.localRotation = Quaternion.identity;
            pathInfo[eLineType.Right].runBase.localRotation = Quaternion.identity;
            pathInfo[eLineType.Left].jumpBase.localRotation = Quaternion.identity;
            pathInfo[eLineType.Center].jumpBase.localRotation = Quaternion.identity;
            pathInfo[eLineType.Right].jumpBase.localRotation = Quaternion.identity;
        }

        // Only the current lane gets the completion callback; lane changes set it on the new lane.
        pathInfo[currentLane].SetCompletionCallback(OnReachedEndPath);

        // Example: old end height 5 and new start height 2.5 gives 5 >= 4.5, so a running player
        // moves to the jump base, which keeps its own height instead of following the path down.
        if (u_beforeHeight >= (u_afterHeight + 2  )&& pathInfo[currentLane].Running)
        {
            SwitchToJump();
        }

        pathInfo[currentLane].Play();
    }

    public Vector3 SyncPathBase()
    {
        return pathInfo[currentLane].runBase.position;
    }

    public void ClearToCenter()
    {
        this.currentLane = eLineType.Center;
    }

    public void SwitchToRun()
    {
        pathInfo[currentLane].SwitchToRun();
        pathInfo[currentLane].SetCompletionCallback(OnReachedEndPath);
        ChangeParent(pathInfo[currentLane].transform);
    }

    public void SwitchToJump()
    {
        pathInfo[currentLane].SwitchToJump();
        pathInfo[currentLane].SetCompletionCallback(OnReachedEndPath);
        ChangeParent(pathInfo[currentLane].transform);
    }

    /// <summary>
    /// Returns false at the outer lane in the move direction, when no time can be found on the
    /// target lane, or when the target is more than 0.5 higher. An offset of 0 changes no lane but
    /// can still re-center the player.
    /// </summary>
    public bool ChangeCurrentLaneRelative(int offset, ChangeCompletionDelegate p_changecompletion = null, bool positionChange = false)
    {
        if (offset != 0)
        {
            if (offset < 0 && currentLane == eLineType.Left)
            {
                return false;
            }
            if (offset > 0 && currentLane == eLineType.Right)
            {
                return false;
            }

            float u_time = 0f;
            // The target lane is the current enum value plus offset.
            eLineType u_to_lane = (eLineType)( currentLane + offset);              // to change lane

            // to change lane type change
            if(pathInfo[currentLane].Running && !pathInfo[u_to_lane].Running)
            {
                pathInfo[u_to_lane].SwitchToRun();
            }
            else if(!pathInfo[currentLane].Running && pathInfo[u_to_lane].Running)
            {
                pathInfo[u_to_lane].SwitchToJump();
            }

            // current player's position in path
            Vector3 u_RelativeRight = offset > 0 ? Vector3.right : Vector3.left;
            Vector3 u_Position = pathInfo[currentLane].transform.localPosition;
            Vector3 u_Shift = pathInfo[currentLane].transform.localRotation * u_RelativeRight;
            // Example: RoadWidth 3 moving right gives a point 3 units to the right of the current
            // lane base, rotated with that base.
            Vector3 u_reference = u_Position + u_Shift * RoadWidth;


            u_time = pathInfo[u_to_lane].CalcTimeFromPos(u_reference);

            if (u_time < 0f)
            {
                return false;
            }
            // When the target lane is already finished at that time, the height check is skipped.
            if (!pathInfo[u_to_lane].IsFinished(u_time))
            {
                pathInfo[u_to_lane].SetTime(u_time);

                if (pathInfo[u_to_lane].runBase.position.y - pathInfo[currentLane].runBase.position.y > FALL_DIE_LANE_CHANGE_HEIGHT)
                {
                    return false;
                }
            }

            laneChange.CancelChange();
            this.pathInfo[currentLane].Pause();
            pathInfo[u_to_lane].SetCompletionCallback(OnReachedEndPath);


			// The new lane's bases take the current rotations so the player's facing does not
			// jump.
			pathInfo[u_to_lane].runBase.localRotation = pathInfo[currentLane].runBase.localRotation;
			pathInfo[u_to_lane].jumpBase.localRotation = pathInfo[currentLane].jumpBase.localRotation;
            this.transform.localEulerAngles = Vector3.zero;
            currentLane = u_to_lane;
            // The time is passed in seconds, not normalized.
            pathInfo[currentLane].Play(u_time, false);

            ChangeParent(pathInfo[currentLane].transform);
        }

        // With a callback, the player lerps from its local position to playerOffset over
        // LaneChangeSpeed, keeping its current y. With positionChange, it snaps there. Otherwise
        // it keeps the position ChangeParent gave it.
        if (p_changecompletion != null)
        {
            playerOffset.y = this.transform.localPosition.y;
            laneChange.Change(transform.localPosition, playerOffset, p_changecompletion);
        }
        else if (positionChange)
        {
            playerOffset.y = this.transform.localPosition.y;
            this.transform.localPosition = playerOffset;
        }

        return true;
    }

    /// <summary>
    /// Same as ChangeCurrentLaneRelative, except that an edge sets offset to 0 instead of failing
    /// and the finished and height checks are skipped; it still fails when no time is found.
    /// </summary>
    public bool ChangeCurrentLaneRelativeForced(int offset, bool adjustFlag)
    {
        if (offset < 0 && currentLane == eLineType.Left)
        {
            offset = 0;
        }
        else if (offset > 0 && currentLane == eLineType.Right)
        {
            offset = 0;
        }

        if (offset != 0)
        {
            float u_time = 0f;
            eLineType u_to_lane = (eLineType)(currentLane + offset);              // to change lane

            // to change lane type change
            if (pathInfo[currentLane].Running && !pathInfo[u_to_lane].Running)
            {
                pathInfo[u_to_lane].SwitchToRun();
            }
            else if (!pathInfo[currentLane].Running && pathInfo[u_to_lane].Running)
            {
                pathInfo[u_to_lane].SwitchToJump();
            }

            // current player's position in path
            Vector3 u_RelativeRight = offset > 0 ? Vector3.right : Vector3.left;
            Vector3 u_Position = pathInfo[currentLane].transform.localPosition;
            Vector3 u_Shift = pathInfo[currentLane].transform.localRotation * u_RelativeRight;
            Vector3 u_reference = u_Position + u_Shift * RoadWidth;


            u_time = pathInfo[u_to_lane].CalcTimeFromPos(u_reference);


            if (u_time < 0f)
            {
                return false;
            }

            laneChange.CancelChange();
            this.pathInfo[currentLane].Pause();
            pathInfo[u_to_lane].SetCompletionCallback(OnReachedEndPath);


            pathInfo[u_to_lane].runBase.localRotation = pathInfo[currentLane].runBase.localRotation;
            pathInfo[u_to_lane].jumpBase.localRotation = pathInfo[currentLane].jumpBase.localRotation;
            this.transform.localEulerAngles = Vector3.zero;
            currentLane = u_to_lane;
            pathInfo[currentLane].Play(u_time, false);

            ChangeParent(pathInfo[currentLane].transform);


        }

        // adjustFlag starts a lerp to playerOffset without a completion callback.
        if (adjustFlag)
        {
            playerOffset.y = this.transform.localPosition.y;
            laneChange.Change(transform.localPosition, playerOffset, null);
        }

        return true;
    }

    // Private Methods Implementation

    private void SetSpeed(float t_speed)
    {
        speed = t_speed;
        // Every lane gets the same scale, so switching lanes keeps the pace; for example, speed 15
        // gives 1.5.
        float u_timeScale = speed / BASE_SPEED;
        foreach (KeyValuePair<eLineType, PathInfo> line in pathInfo)
        {
            line.Value.timeScale = u_timeScale;
        }
    }

    /// <summary>
    /// Keeps the player's local y across the new parent and zeroes its local rotation. Example:
    /// world y is 5 before and 3 after, so each child moves up 2 and stays at world height 5.
    /// </summary>
    private void ChangeParent(Transform parent)
    {
        float y = this.transform.position.y;
        float local_y = this.transform.localPosition.y;
        this.transform.parent = parent;

        Vector3 pos = this.transform.localPosition;
        pos.y = local_y;
        this.transform.localPosition = pos;
        this.transform.localEulerAngles = Vector3.zero;
        local_y = y - this.transform.position.y;
        for (int i = 0; i < this.transform.childCount; ++i)
        {
            Transform child = this.transform.GetChild(i);
            pos = child.position;
            pos.y += local_y;
            child.position = pos;
        }
    }

    private void OnReachedEndPath()
    {
        if (PrePathCompleted != null && !PrePathCompleted(currentLane))
        {
            return; // return if it does not pass prepathcompleted cond.
        }

        if (OnPathCompleted != null)
        {
            OnPathCompleted();
        }
    }

    // Path Info Class

    // Localized Namespace Tweener
    private class PathInfo : PathTweener
    {
        public Transform transform
        {
            get { return curPath; }
        }

        public Transform runBase { get; private set; }
        public Transform jumpBase { get; private set; }

        private Transform curPath;

        public float rotateSpeed { get; set; }

        public bool Running
        {
            // True while the active base is the run base.
            get { return object.ReferenceEquals(curPath, runBase); }
        }

        private Axis lockRotation { get; set; }

        public bool enabled { get; set; }

        public void Update(float deltaTime)
        {
            // Advances only while enabled and before the path's duration is reached.
            if (enabled && elapsed < duration)
            {
                UpdatePosition(deltaTime);
            }
        }

        public PathInfo(string prefix, float speed, float rotSpeed)
        {
            enabled = false;
            baseSpeed = speed;
            this.rotateSpeed = rotSpeed;
            this.lockRotation = Axis.X;

            runBase = new GameObject(string.Format("runbase({0})", prefix)).transform;
            jumpBase = new GameObject(string.Format("jumpbase({0})", prefix)).transform;
            curPath = runBase;

            // The tweener's position hook calls UpdatePosition below.
            OnUpdatePosition = UpdatePosition;
        }

        public void SwitchToRun()
        {
            curPath = runBase;
        }

        public void SwitchToJump()
        {
            curPath = jumpBase;
        }

        public void SetWaypoints(WAYPOINT[] waypts, Transform parent)
        {
            base.SetWaypoints(waypts, false);

            runBase.parent = parent;
            jumpBase.parent = parent;
            // Loading waypoints also enables the lane, even if it is not the current one.
            enabled = true;
        }

        /// <summary>
        /// A negative p_time only resumes. A normalized time is capped at 1 and scaled, so 0.5 with
        /// a duration of 8 seeks to 4 s.
        /// </summary>
        public void Play(float p_time = -1, bool normalized = true)
        {
            if (p_time >= 0)
            {
                if (normalized)
                {
                    if (p_time >= 1f)
                    {
                        p_time = 1f;
                    }

                    p_time *= duration;
                }

                SetTime(p_time);
            }

            enabled = true;
        }

        public void Pause()
        {
            enabled = false;
        }

        public void SetCompletionCallback(System.Action p_callback)
        {
            this.OnPathCompleted = p_callback;
        }

        // Function Delegate for Path Move Update Implementation
        // Path Unit Move to Run Between Here
        private void UpdatePosition(Vector3 pos, Vector3 lookAtP, float deltaTime)
        {
            runBase.localPosition = pos;

            // jumpBase keeps its own height, so a player on it does not follow path slopes.
            jumpBase.localPosition = new Vector3(pos.x, jumpBase.localPosition.y, pos.z);

            // The look target arrives in parent space and is converted to world space.
            lookAtP = runBase.parent.TransformPoint(lookAtP);

            Vector3 up = runBase.up;
            if (lockRotation != 0)
            {
                var localDir = runBase.InverseTransformPoint(lookAtP);
                // The X lock flattens the local direction and uses the parent's up, which limits
                // turning to yaw.
                if ((lockRotation & Axis.X) != 0)
                {
                    localDir.y = 0;
                    up = runBase.parent.up;
                }
                if ((lockRotation & Axis.Y) != 0)
                {
                    // The Y lock keeps the target in front of the base and removes sideways
                    // offset.
                    if (localDir.z < 0) localDir.z = -localDir.z;
                    localDir.x = 0;
                    lookAtP = runBase.TransformPoint(localDir);
                }
                if ((lockRotation & Axis.Z) != 0)
                {
                    up = runBase.parent.up;
                }
                lookAtP = runBase.TransformPoint(localDir);
            }

            if (!lookWaypoint && rotateSpeed > 0)
            {
                // Very short look vectors are skipped, so LookRotation never gets a near-zero
                // direction; the slerp fraction is rotateSpeed times deltaTime, for example 8 ×
                // 0.016 = 0.128.
                if ((runBase.position - lookAtP).sqrMagnitude > 0.0000001f)
                {
                    Vector3 lookDir = lookAtP - runBase.position;
                    Quaternion rotQ = Quaternion.LookRotation(lookDir);
                    runBase.rotation = Quaternion.Slerp(runBase.rotation, rotQ, rotateSpeed * deltaTime);
                }
            }
            else
            {
                runBase.LookAt(lookAtP, up);
            }

            // The jump base always faces the same way as the run base.
            jumpBase.rotation = runBase.rotation;
        }
    }

    private struct FLOATLERP
    {
        public float from;
        public float to;
        public float duration;
        public float elapsed;
    }

    // Lane Change Command Between Right & Left Lane
    private struct LANECHANGE
    {
        public float duration;
        private float elapsed;
        private Vector3 from;
        private Vector3 to;
        private ChangeCompletionDelegate OnChangeCompletion;

        public LANECHANGE(float dur)
        {
            duration = dur;
            // An elapsed value of float.MaxValue marks an idle change; CancelChange sets it back.
            elapsed = float.MaxValue;
            from = Vector3.zero;
            to = Vector3.zero;
            OnChangeCompletion = null;
        }

        public bool On
        {
            get { return elapsed < duration; }
        }

        public void Update(Transform xform, float deltaTime)
        {
            if (!On)
            {
                return;
            }

            elapsed += deltaTime;
            xform.localPosition = Vector3.Lerp(from, to, elapsed / duration);

            // The callback fires once, on the frame the lerp reaches its end, and is cleared first
            // so it can start a new change without that change's callback being erased.
            if (!this.On && OnChangeCompletion != null)
            {
                ChangeCompletionDelegate fn = OnChangeCompletion;      // for thread safty on calling inside foo
                OnChangeCompletion = null;
                fn();
            }
        }

        public void Change(Vector3 from, Vector3 to, ChangeCompletionDelegate p_fn)
        {
            this.from = from;
            this.to = to;
            OnChangeCompletion = p_fn;
            elapsed = 0;
        }

        public void CancelChange()
        {
            this.elapsed = float.MaxValue;
        }
    }
}
