/*
 * Runs a jump as a timed phase sequence, Up, Stay, Down, LandingReady, Landing, with each of Up,
 * Stay and Down using its own JumpData. Each transition reports the new phase's speed, gravity and
 * run speed through OnStateChanged. Jump starts a jump and Down cuts it short from Up or Stay.
 * Update advances the phases, and CalcDeltaTime trims a step so Update lands on a phase boundary.
 * JumpData derives gravity, launch speed and duration from height with either time or gravity.
 */
using UnityEngine;

public class JumpControl
{
    public delegate void StateChangeDelegate(PlayerJumpController.JUMPTYPE type, PlayerJumpController.JUMPSTATE state, float speed, float gravity, float run_speed);
    public StateChangeDelegate OnStateChanged;


    private JumpData jumpUp;
    private JumpData jumpStay;
    private JumpData jumpDown;


    public PlayerJumpController.JUMPTYPE type { get; private set; }
    public PlayerJumpController.JUMPSTATE state { get; private set; }


    /// <summary>
    /// Time spent in the current phase; every transition resets it to 0 and drops any overshoot,
    /// which CalcDeltaTime exists to avoid.
    /// </summary>
    private float elapsed;

    

    public JumpControl()
    {
        jumpUp = new JumpData();
        jumpStay = new JumpData();
        jumpDown = new JumpData();

        type = PlayerJumpController.JUMPTYPE.None;
        state = PlayerJumpController.JUMPSTATE.Landing;
    }

    /// <summary>
    /// Trims a step so it ends at the phase boundary: Up duration 0.3, elapsed 0.25 and deltaTime
    /// 0.1 return 0.05. Other phases return deltaTime unchanged.
    /// </summary>
    public float CalcDeltaTime(float deltaTime)
    {
        float acc = elapsed + deltaTime;

        switch (state)
        {
            case PlayerJumpController.JUMPSTATE.Up:
                if (acc >= jumpUp.duration)
                {
                    deltaTime = jumpUp.duration - elapsed;
                }
                break;

            case PlayerJumpController.JUMPSTATE.Stay:
                if (acc >= jumpStay.duration)
                {
                    deltaTime = jumpStay.duration - elapsed;
                }
                break;

            case PlayerJumpController.JUMPSTATE.Down:
                // Unlike Up and Stay, this tests elapsed alone, and once on the ground it returns
                // the Down time still left, which may be longer than deltaTime.
                if (elapsed >= jumpDown.duration || PlayerController.JumpCtrl.IsOnGround)
                {
                    deltaTime = jumpDown.duration - elapsed;
                }
                break;
        }

        // A negative result, as when elapsed already exceeds the Down duration, is logged and
        // clamped to 0.
        if (deltaTime < 0)
        {
            CommonDebugLog.LogError("Invalid jump delta time!!");
            deltaTime = 0;
        }

        return deltaTime;
    }

    public void Update(float deltaTime)
    {
        // While Landing, time does not advance; Jump is the only way out.
        if (state == PlayerJumpController.JUMPSTATE.Landing)
        {
            return;
        }

        elapsed += deltaTime;

        switch (state)
        {
            case PlayerJumpController.JUMPSTATE.Up:

                if (elapsed >= jumpUp.duration)
                {
                    state = PlayerJumpController.JUMPSTATE.Stay;
                    elapsed = 0;

                    if (OnStateChanged != null)
                    {
                        // Stay reports zero speed and gravity, holding the height reached at the
                        // end of Up.
                        OnStateChanged(type, PlayerJumpController.JUMPSTATE.Stay, 0f, 0f, jumpStay.run_speed);
                    }
                }

                break;

            case PlayerJumpController.JUMPSTATE.Stay:

                if (elapsed >= jumpStay.duration)
                {
                    state = PlayerJumpController.JUMPSTATE.Down;
                    elapsed = 0;

                    if (OnStateChanged != null)
                    {
                        OnStateChanged(type, PlayerJumpController.JUMPSTATE.Down, jumpDown.speed, jumpDown.gravity, jumpDown.run_speed);
                    }
                }

                break;

            case PlayerJumpController.JUMPSTATE.Down:

				if(elapsed >= jumpDown.duration || PlayerController.JumpCtrl.IsOnGround)
				{
					state = PlayerJumpController.JUMPSTATE.LandingReady;
					elapsed = 0;

					if (OnStateChanged != null)
					{
						OnStateChanged(type, PlayerJumpController.JUMPSTATE.LandingReady, jumpDown.speed, jumpDown.gravity, jumpDown.run_speed);
					}

					// Falls straight into the LandingReady check, so touching ground finishes the
					// jump in the same call.
					goto case PlayerJumpController.JUMPSTATE.LandingReady;
				}

                break;

			case PlayerJumpController.JUMPSTATE.LandingReady:

				if(PlayerController.JumpCtrl.IsOnGround)
				{
					state = PlayerJumpController.JUMPSTATE.Landing;
					elapsed = 0;

					if (OnStateChanged != null)
					{
						// Landing reports gravity -120, the same value FreeFall.ForceDown uses.
						OnStateChanged(type, PlayerJumpController.JUMPSTATE.Landing, 0f, -120f, 0f);
					}

					// type is cleared only after the notification, so listeners still see which
					// jump ended.
					type = PlayerJumpController.JUMPTYPE.None;
				}

				break;
        }
    }

    /// <summary>
    /// Progress of the jump: Up rises from 0 to 1, Stay holds 1, Down falls back toward 0, and
    /// every other state returns 0.
    /// </summary>
    public float GetPercent()
    {
        switch (state)
        {
            case PlayerJumpController.JUMPSTATE.Up:
                return elapsed / jumpUp.duration;
            case PlayerJumpController.JUMPSTATE.Stay:
                return 1f;
            case PlayerJumpController.JUMPSTATE.Down:
                return 1f - elapsed / jumpDown.duration;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Only Up gets a launch speed; Stay and Down start from rest with their own gravity.
    /// </summary>
    public void SetParamByTime(PlayerJumpController.JUMPSTATE state, float height, float duration, float run_speed)
    {
        switch (state)
        {
            case PlayerJumpController.JUMPSTATE.Up:
                jumpUp.SetParamByTime(height, duration, run_speed, true);
                break;
            case PlayerJumpController.JUMPSTATE.Stay:
                jumpStay.SetParamByTime(height, duration, run_speed, false);
                break;
            case PlayerJumpController.JUMPSTATE.Down:
                jumpDown.SetParamByTime(height, duration, run_speed, false);
                break;
            default:
                CommonDebugLog.LogError("(JumpControl.SetParam) Not Supported Jump State " + state.ToString());
                break;
        }
    }

    public void SetParamByGravity(PlayerJumpController.JUMPSTATE state, float height, float gravity, float run_speed)
    {
        switch (state)
        {
            case PlayerJumpController.JUMPSTATE.Up:
                jumpUp.SetParamByGravity(height, gravity, run_speed, true);
                break;
            case PlayerJumpController.JUMPSTATE.Stay:
                jumpStay.SetParamByGravity(height, gravity, run_speed, false);
                break;
            case PlayerJumpController.JUMPSTATE.Down:
                jumpDown.SetParamByGravity(height, gravity, run_speed, false);
                break;
            default:
                CommonDebugLog.LogError("(JumpControl.SetParam) Not Supported Jump State " + state.ToString());
                break;
        }
    }

    public void Jump(PlayerJumpController.JUMPTYPE type)
    {
        this.type = type;

        state = PlayerJumpController.JUMPSTATE.Up;
        elapsed = 0f;

        if (OnStateChanged != null)
        {
            OnStateChanged(this.type, PlayerJumpController.JUMPSTATE.Up, jumpUp.speed, jumpUp.gravity, jumpUp.run_speed);
        }
    }

    /// <summary>
    /// Resets without notifying OnStateChanged.
    /// </summary>
    public void Stop()
    {
        type = PlayerJumpController.JUMPTYPE.None;
        state = PlayerJumpController.JUMPSTATE.Landing;
    }

    /// <summary>
    /// Returns false outside Up and Stay, so a jump already descending or landed is left alone.
    /// </summary>
    public bool Down()
    {
        if ((state != PlayerJumpController.JUMPSTATE.Up) &&
            (state != PlayerJumpController.JUMPSTATE.Stay))
        {
            return false;
        }

        state = PlayerJumpController.JUMPSTATE.Down;
        elapsed = 0f;

        if (OnStateChanged != null)
        {
            OnStateChanged(type, PlayerJumpController.JUMPSTATE.Down, jumpDown.speed, jumpDown.gravity, jumpDown.run_speed);
        }

        return true;
    }
}

public class JumpData
{
    public float height { get; private set; }
    public float duration { get; private set; }
    public float gravity { get; private set; }
    public float speed { get; private set; }
    public float run_speed { get; private set; }


    public JumpData()
    {
        height = 0;
        duration = 0;
        gravity = 0;
        speed = 0;
    }

    public void SetParamByTime(float h, float t, float run, bool up)
    {
        // Gravity that brings the launch speed to zero after rising h in t: h 2 and t 0.5 give
        // gravity -16 and speed 8. A height of 0 or less gives zero gravity and speed.
        gravity = h > 0 ? (-2f * h) / (t * t) : 0f;

        duration = t;
        height = h;
        speed = up ? -gravity * duration : 0f;
        run_speed = run;
    }

    public void SetParamByGravity(float h, float g, float run, bool up)
    {
        gravity = g;

        // From h = 0.5 * -g * t^2: h 2 and gravity -16 give 0.5. A gravity of zero or above with a
        // positive height gives a NaN duration.
        duration = Mathf.Sqrt((2f * h) / -gravity);

        height = h;
        speed = up ? -gravity * duration : 0f;
        run_speed = run;
    }
}
