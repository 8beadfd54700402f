/*
 * Handles player death for three triggers: energy reaching zero (only while grounded), a crash
 * event carrying a DieInfo, and a fall, invoked through the OnFallDie delegate that Initialize
 * sets. Each path disables the skill button, skips energy reduction, locks swiping and calls
 * InGameManager.GameOver; when a relay character is available it stops there, otherwise it calls
 * Die. Die stops stage, run, jump and tilt, then chooses the death animation and camera from the
 * tilt state and the DieInfo. DieStagemission is a separate death routine that ends the game
 * without a relay check.
 */
using UnityEngine;

public class PlayerDieController : MonoBehaviour
{
    public bool isEnergyEmpty = false;

    /// <summary>
    /// Null until Initialize assigns OnFallDieFunc.
    /// </summary>
    public FallDieDelegate OnFallDie;

    public bool EnableFallDie
    {
        get { return enableFallDie; }
        set { enableFallDie = value; }
    }

    public bool enableFallDie = true;

    public void Destroy()
    {
    }

    public void Initialize()
    {
        OnFallDie = OnFallDieFunc;
    } // 이벤트 구현할 때 쓰임  

    public void DieForEnergyZero()
    {
        // Only this energy path stops invincibility; the crash and fall paths do not.
        PlayerController.Skill.StopInvincible(false);
        PlayerController.Effect.ClearSweatEffect();
        PlayerController.Effect.setSweatEffect(false);
        
        EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, (EventParam)(false));
        InGameParameters.SkipEnergyReduce = true;
        PlayerController.Input.LockSwipe = true;

        if (InGameParameters.CanRelayCharacter())
        {
            InGameManager.GameOver(false, false, true, false);
        }
        else
        {
            InGameManager.GameOver(false, false, true, false);
            // Die(null) plays TiltDie while tilting and HpEmptyDie otherwise; the Death_HP camera
            // is chosen after it, so it replaces any camera Die picked.
            Die(null);
            CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Death_HP);
            
            // 캐릭터 사망소리(HP게이지가 0 일경우)
            string sound;
            sound = ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.die_c_hp);	
            InGameManager.PlayCharacterSound(sound, false);
        }
        
        // Runs for the relay and non-relay cases alike.
        PlayerController.Ani.PlaneShadowEnable(false);        
    }

    public void OnCrashDie(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        PlayerController.Effect.ClearSweatEffect();
        PlayerController.Effect.setSweatEffect(false);
        
        EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, (EventParam)(false));
        InGameParameters.SkipEnergyReduce = true;
        PlayerController.Input.LockSwipe = true;

        if (InGameParameters.CanRelayCharacter())
        {
            InGameManager.GameOver(false, false, false, false);
        }
        else
        {
            InGameManager.GameOver(false, false, false, false);
            // pars[0] is read only when no relay is available.
            DieInfo dieInfo = pars[0].GetObject<DieInfo>();

            if (dieInfo != null && dieInfo.isFlyDie)
            {
                // A fly death gets zero gravity, any other crash gets GRAVITY_RUN_VALUE (-120).
                PlayerController.JumpCtrl.ChangeGravity(0, 0);
            }
            else
            {
                PlayerController.JumpCtrl.ChangeGravity(0, PlayerController.GRAVITY_RUN_VALUE);
            }

		    Die(dieInfo);
        }
    }

    public void OnEventEnergyEmpty(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // If the player is airborne this event does nothing.
        if (PlayerController.JumpCtrl.IsOnGround)
        {
            DieForEnergyZero();
        }
    }

    private void OnCompleteTiltMove(object[] onCompleteParms = null)
    {
        if (onCompleteParms != null)
        {
		    // Passed as the completion callback of the fly-death camera in Die; it plays the
		    // fly-death animation from the DieInfo it is handed.
		    PlayerController.Ani.FlyDie(((DieInfo)onCompleteParms[0]).charDieType2);
        }
    }

    // 낙사조건 체크 (현재 PlayerGroundCollision.cs에서 item체크 함수에서 실행됨
    public delegate void FallDieDelegate();

    public void OnFallDieFunc()
    {
        EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, (EventParam)(false));
        InGameParameters.SkipEnergyReduce = true;       // 낙사는 에너지 감소 안함
        PlayerController.Input.LockSwipe = true;

        if (InGameParameters.CanRelayCharacter())       // 릴레이 아이템 액션
        {
            // lastDieType is set for relay and non-relay falls alike; the VariousDeath event is
            // raised only without a relay.
            InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.FALL_DIE;
            InGameManager.GameOver(true, false, false, false);
        }
        else
        {
            InGameManager.GameOver(true, false, false, false);
            EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousDeath, 1);
            InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.FALL_DIE;
            Die(null);
            CameraSelector.PauseCamera();
            
            // 릴레이 아닐경우에도 이펙트 정지
            PlayerController.Effect.ClearSweatEffect();
            PlayerController.Effect.setSweatEffect(false);
        }
    }

	//PlayerDieController.OnFallDieFunc(), PlayerGroundCollision.FixedUpdate(), PlayerDieController.OnCrashDie()
    //에서 호출
	public void Die(DieInfo dieInfo)
    {
        // Animation choice: no DieInfo while tilting gives TiltDie, a DieInfo gives ClashDie plus
        // a camera matching its type, and no DieInfo outside tilt gives HpEmptyDie.
        PlayerController.Input.lockSwipe = true;
        InGameManager.StopPlayStage();
        PlayerController.RunCtrl.Stop();
        PlayerController.JumpCtrl.Stop();
        PlayerController.Tilt.Stop();
        InGameParameters.EnergyWarning = false;

        if (PlayerController.Tilt.Tilting && dieInfo == null)
        {
            PlayerController.Ani.TiltDie();
        }
        else if (dieInfo != null)
        {
            PlayerController.Ani.ClashDie(dieInfo.charDieType, 0.2f);

            if (dieInfo.isFlyDie)
            {
                PlayCameraFlyDie camera = CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.FlyDie) as PlayCameraFlyDie;
                // If the selected camera is not a PlayCameraFlyDie, no completion callback is
                // registered and the fly-death animation is not started.
                if (camera)
                    camera.StickToCamera(PlayerController.RigidbodyTransform,
                        // on complete 대리.
                        OnCompleteTiltMove,
                        LineRushValues.Data.flyDieTime,
                        LineRushValues.Data.flyDieEaseType,
                        dieInfo);
            }
            else if (dieInfo.charDieType == DieType.Die_03_00)
            {
                CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Death_Fountain);
            }
            else
            {
                CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Death);
            }
        }
        else
        {
            PlayerController.Ani.HpEmptyDie();
        }

        // 스피드 업 페달 블럭 사망시 끄기
        if (GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo != null)
        {
            // With an active speed-up pedal the Run camera is selected after the death camera,
            // replacing it.
            CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Run);
            GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo.TurnOffEffect();
            GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo = null;
        }
		
        PlayerController.Ani.PlaneShadowEnable(false);
    }
    
	public void DieStagemission(DieInfo dieInfo)
    {
        // Ends the game unconditionally, selects no camera and plays no death animation when
        // dieInfo is null.
        InGameManager.GameOver(false, false, false, false);
        
        PlayerController.Effect.ClearSweatEffect();
        PlayerController.Effect.setSweatEffect(false);
        
		PlayerController.Input.lockSwipe = true;
		InGameManager.StopPlayStage();
		PlayerController.RunCtrl.Stop();
		PlayerController.JumpCtrl.Stop();
		PlayerController.Tilt.Stop();
		InGameParameters.EnergyWarning = false;
    
		if (dieInfo != null)
        {
			PlayerController.Ani.ClashDie(dieInfo.charDieType, 0.2f);
		}

        if (GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo != null)
        {
            GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo.TurnOffEffect();
            GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo = null;
        }

		PlayerController.Ani.PlaneShadowEnable(false);
	}
}
