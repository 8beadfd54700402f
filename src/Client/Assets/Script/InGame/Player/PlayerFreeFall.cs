/*
 * Moves a target Transform along its own up axis under constant gravity, advancing speed and
 * position each frame and stopping the motion on ground or obstacle layers found by downward
 * raycasts. SetParam must run first to bind the transform and the probe shape; ChangeFreeFall or
 * ForceDown then set speed and gravity, and Update advances the motion each frame. While falling,
 * a slope probe along the frame's path runs first, and the four-corner ground probe runs only when
 * that finds nothing; lockFall_y acts as a floor. Transitions pass through the private Update,
 * which notifies OnStateChanged before SetState records the new inflection height.
 */
using UnityEngine;

public class FreeFall
{
    #region constants

    /// <summary>
    /// Used both as the height above the target that LocateOnGround casts from and as the extra
    /// length added to every probe ray in FindRayHitObject.
    /// </summary>
    private const float LANDING_DIST = 20f;       // 착지경고 거리
    private const float SLIDE_CHECK_DIST = 5f;

    #endregion

    public enum State
    {
        Falling = 0,
        Rising,
        Landing
    }

    public Transform target { get; private set; }
    public float gravity { get; private set; }
    public float speed { get; private set; }
    public State state { get; private set; }
    public float inflection_y { get; private set; }

    public delegate void StateChangeDelegate(State state, float inflection);
    public StateChangeDelegate OnStateChanged;

    /// <summary>
    /// Probe shape from SetParam: fallRay_r is the sideways and forward reach of each corner ray,
    /// fallRay_h the height above the target the rays start from, and fallRay_ofs a horizontal
    /// offset whose y is always zeroed.
    /// </summary>
    private float fallRay_r;
    private float fallRay_h;
    private Vector3 fallRay_ofs;


    public FreeFall()
    {
        state = State.Landing;
        inflection_y = 0;
        gravity = 0;
        speed = 0;
        fallRay_r = 0f;
        fallRay_h = 0f;
        fallRay_ofs = Vector3.zero;
        target = null;
    }


    public void Update(float deltaTime, float lockFall_y, Vector3 lastPosition)
    {
        if (InGameManager.PlayState == InGameManager.PLAYSTATE.Paused || InGameManager.PlayState == InGameManager.PLAYSTATE.RebirthReady)
        {
            return;
        }
        
        // A near-zero step is ignored entirely, so no probing, state change or position write
        // happens for it.
        if (Mathf.Abs(deltaTime) < 1e-9)
        {
            return;
        }

        float dist;
        // acc is the speed at the end of the step, not an acceleration; dist is the area under the
        // speed line over the step.
        float acc = speed + gravity * deltaTime;

        if (acc >= 0)
        {
            // End speed is non-negative, so dist is the mean of start and end speed times
            // deltaTime: speed 10, gravity -20, deltaTime 0.1 gives acc 8 and dist 0.9.
            dist = (0.5f * (speed - acc) * deltaTime) + (acc * deltaTime);
        }
        else if (speed >= 0)
        {
            // Speed crosses zero inside the step: rise for speed / -gravity seconds, then fall for
            // the rest. Speed 2, gravity -20, deltaTime 0.2 gives the apex at 0.1 s and dist 0.2 -
            // 0.2 = 0. This branch is reached only with gravity below zero, so the divisor is
            // positive.
            dist = (0.5f * (speed / -gravity) * (speed - acc)) + (0.5f * acc * deltaTime);
        }
        else
        {
            dist = (0.5f * (acc - speed) * deltaTime) + (speed * deltaTime);
        }

        speed = acc;

        Vector3 fromPos = target.position;
        Vector3 toPos = fromPos + target.up * dist;
        
        DebugPathDrawer.UpdatePath(PlayerController.RigidbodyTransform.GetInstanceID(), toPos, 0, Color.magenta, false, false);

        // falling
        if (speed < 0)
        {
            // When the slope probe snaps the position, the ground probe is skipped for this step.
            if (!CheckSlopeCollision(lastPosition, fromPos, ref toPos))
            {
                CheckCollision(lastPosition, fromPos, dist, lockFall_y, ref toPos);
            }
        }
        // rising
        else if (speed > 0)
        {
            // No ray is cast upward; only the state changes. A speed of exactly zero takes neither
            // branch, and the position is still written.
            Update(State.Rising, toPos);
        }

        // Update target position
        target.position = toPos;
    }

    /// <summary>
    /// ray_ofs.y becomes the probe height and the rest its horizontal offset: (0, 1.5, 0.2) gives
    /// fallRay_h 1.5 and offset (0, 0, 0.2). Landing is then recorded at the current height.
    /// </summary>
    public void SetParam(Transform player, Vector3 ray_ofs, float ray_r)
    {
        target = player;
        fallRay_r = ray_r;
        fallRay_ofs = ray_ofs;
        fallRay_ofs.y = 0;
        fallRay_h = ray_ofs.y;

        SetState(State.Landing, target.position);
    }

    public void LocateOnGround()
    {
        Vector3 origin = target.position;
        RaycastHit hit;

        // The ray starts LANDING_DIST above and runs 40 units, so it finds surfaces up to 20 units
        // below; the target is only ever raised, never lowered.
        if (Physics.Raycast(origin + target.up * LANDING_DIST, -target.up, out hit, 40f, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask))
        {
            if (origin.y < hit.point.y)
            {
                origin.y = hit.point.y;
                target.position = origin;
            }
        }
    }

    public void ChangeFreeFall(float speed, float gravity)
    {
        this.speed = speed;
        this.gravity = gravity;
        
        // Positive speed or gravity switches to Rising here; otherwise the state is left for
        // Update to resolve.
        if (this.speed > 0 || this.gravity > 0)
        {
            Update(State.Rising, target.position);
        }
    }

    public void ForceDown(Vector3 ground)
    {
        // Launch speed is six times the height above the ground, pointing down: 2 units above
        // gives speed -12 with gravity -120. A target below the ground gets a positive speed and
        // turns to Rising.
        float y = -6f * (target.position.y - ground.y);
        ChangeFreeFall(y, -120f);
    }

    public void DrawDebugPath()
    {
        if (target != null)
        {
            DebugPathDrawer.DrawPath(target.GetInstanceID());
        }
    }

    private void Update(State change, Vector3 pos)
    {
        // Repeated states are dropped, so the listener fires only on real transitions.
        if (state == change)
        {
            return;
        }

        if (OnStateChanged != null)
        {
            // Called before SetState, so the listener gets the height lost since the old
            // inflection point, positive when the target is below it.
            OnStateChanged(change, inflection_y - target.position.y);
        }

        SetState(change, pos);
    }

    /// <summary>
    /// Casts four rays down from the corners of a square around cur and keeps the shortest hit; its
    /// point is shifted back by the corner offset so it lies beneath cur. With no hit, distance
    /// stays float.MaxValue and transform is null.
    /// </summary>
    private RaycastHit FindRayHitObject(Vector3 cur, float ray_h, int layerMask)
    {
        RaycastHit maxHit = new RaycastHit();
        maxHit.distance = float.MaxValue;

        RaycastHit hit;
        Vector3 tmp_vec3;
        Vector3 pitch;
        Vector3 yaw;

        yaw = target.right * fallRay_r;
        pitch = target.forward * fallRay_r;

        // -++
        tmp_vec3 = -yaw + pitch + fallRay_ofs;
        if (Physics.Raycast(cur + tmp_vec3, -target.up, out hit, ray_h + LANDING_DIST, layerMask))
        {
            if (hit.distance < maxHit.distance)
            {
                maxHit = hit;
                maxHit.point -= tmp_vec3;
            }
        }

        // +++
        tmp_vec3 = yaw + pitch + fallRay_ofs;
        if (Physics.Raycast(cur + tmp_vec3, -target.up, out hit, ray_h + LANDING_DIST, layerMask))
        {
            if (hit.distance < maxHit.distance)
            {
                maxHit = hit;
                maxHit.point -= tmp_vec3;
            }
        }

        // --+
        tmp_vec3 = -yaw - pitch + fallRay_ofs;
        if (Physics.Raycast(cur + tmp_vec3, -target.up, out hit, ray_h + LANDING_DIST, layerMask))
        {
            if (hit.distance < maxHit.distance)
            {
                maxHit = hit;
                maxHit.point -= tmp_vec3;
            }
        }

        // +-+
        tmp_vec3 = yaw - pitch + fallRay_ofs;
        if (Physics.Raycast(cur + tmp_vec3, -target.up, out hit, ray_h + LANDING_DIST, layerMask))
        {
            if (hit.distance < maxHit.distance)
            {
                maxHit = hit;
                maxHit.point -= tmp_vec3;
            }
        }

        return maxHit;
    }

    private void SetState(State s, Vector3 pos)
    {
        // inflection_y is reset on every landing and on entering or leaving Rising; Falling to
        // Falling keeps it, so a fall is measured from the apex.
        if (s == State.Landing)
        {
            inflection_y = pos.y;
        }
        else if (s == State.Rising && state != State.Rising)
        {
            inflection_y = pos.y;
        }
        else if (s != State.Rising && state == State.Rising)
        {
            inflection_y = pos.y;
        }

        state = s;
    }

    /// <summary>
    /// Changes the state only: inflection_y and the listener are left untouched.
    /// </summary>
    public void SetState(State s)
    {
        state = s;
    }

    bool CheckSlopeCollision(Vector3 lastPosition, Vector3 curPosition, ref Vector3 nextPosition)
    {
        if (PlayerController.Tilt.Tilting)
        {
            return false;
        }

        // The ray follows the path from last frame's position, raised 0.1, to the current one,
        // catching surfaces crossed between frames.
        RaycastHit hit;

        // jump to slope & slide
        if (Physics.Raycast(lastPosition + target.up * 0.1f, curPosition - lastPosition, out hit, (curPosition - lastPosition).magnitude, 
            LayerManager.groundLayerMask | LayerManager.obstacleLayerMask))
        {
            RaycastHit hit2;

            // Accepts a surface whose normal is mostly vertical yet tilted away from target.up
            // (dot below 0.9), then looks for ground within SLIDE_CHECK_DIST below the current
            // position.
            if (Mathf.Abs(hit.normal.y) > Mathf.Abs(hit.normal.x) + Mathf.Abs(hit.normal.z) &&
                Vector3.Dot(target.up, hit.normal) < 0.9f &&
                Physics.Raycast(curPosition + target.up * SLIDE_CHECK_DIST, -target.up, out hit2, SLIDE_CHECK_DIST, 
                    LayerManager.groundLayerMask | LayerManager.obstacleLayerMask))
            {
                // Speed is zeroed but the state is not changed here.
                nextPosition = hit2.point;
                speed = 0f;

                return true;
            }
        }

        return false;
    }

    //레이 체크시 장애물의 옆면에 상하로 인해 레이가 옆면을 타고 그라운드 체크 되는 문제 발생.
    //-> 체크된 장애물에 측면에 닿으면 무조건 한번더 체크하도록 하여 문제 개선
    private void CheckCollision(Vector3 lastPosition, Vector3 curPosition, float dist, float lockFall_y, ref Vector3 nextPosition)
    {
        bool curRisingTravelSame;

        // rising to falling
        float ray_h;
        // A landed target probes from twice the usual height.
        if (state == State.Falling || state == State.Rising)
        {
            ray_h = fallRay_h;
        }
        // falling to landing
        else
        {
            ray_h = fallRay_h * 2f;
        }

        // The probe starts ray_h above the current position, so dist becomes the reach down to the
        // new position: fallRay_h 1 and a step of -0.5 give dist 1.5.
        dist = -dist + ray_h;
        curPosition += target.up * ray_h;

        DebugPathDrawer.UpdatePath(PlayerController.RigidbodyTransform.GetInstanceID(), curPosition, 0, Color.black, false, false);

        //레이<==>장애물 충돌체 체크
        RaycastHit nextHitInfo = FindRayHitObject(curPosition, ray_h, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask);


        //히트된 놈이 장애물이면, 측면부의 체크여부 검사.
        if (nextHitInfo.distance <= dist && (1 << nextHitInfo.transform.gameObject.layer & LayerManager.obstacleLayerMask) == LayerManager.obstacleLayerMask)
        {
            ObstacleBase curObstacle = nextHitInfo.transform.GetComponent<ObstacleBase>();              //충돌 장애물의 정보를 가져옴
            BossArmObstacle bossObstacle = nextHitInfo.transform.GetComponent<BossArmObstacle>();

            //히트체크된 레이가 장애물 측면부에 닿았을때만 재시도.
            if ((curObstacle != null && curObstacle.GetColliderSide(ColliderSideType.TopSide)) || bossObstacle != null)
            {
                // This result replaces the first even when it finds nothing, which sends the step
                // on to the lockFall_y or Falling branches.
                nextHitInfo = FindRayHitObject(curPosition, ray_h, LayerManager.groundLayerMask);           //그라운드 만 있다고 치고, 재설정
            }
        }



        // A hit counts only if it lies no more than 0.05 beyond the new position: with dist 1.5, a
        // hit at 1.53 lands and one at 1.6 keeps falling.
        curRisingTravelSame = nextHitInfo.distance > dist && Mathf.Abs(nextHitInfo.distance - dist) > 0.05f;
        // The 10000 bound separates a real hit from the float.MaxValue of no hit.
        if (nextHitInfo.distance < 10000 && !curRisingTravelSame)
        {
            nextPosition = nextHitInfo.point;
            speed = 0f;

            Update(State.Landing, nextPosition);
        }
        else if (nextPosition.y < lockFall_y)
        {
            nextPosition.y = lockFall_y;
            speed = 0f;

            Update(State.Landing, nextPosition);
        }
        else
        {
            Update(State.Falling, nextPosition);
        }
    }
}
