/*
 * Runs the boss segment as a chain of glow fades. OpenMode locks the player and registers for the
 * boss-clear event, then fades in. OnReadyToOpenMode swaps in the boss road, spawns the boss and
 * sets a countdown. OnOpenMode unlocks the player and calls the open callback. Update counts down
 * bossDelay and starts the boss entrance. The clear event calls CloseMode, which fades in.
 * OnReadyToCloseMode restores roads, either the saved position or the next level, and OnCloseMode
 * despawns the boss and calls the close callback. openFlags, the saved road state and bossCtrl
 * carry over from open to close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayModeBoss : PlayMode
{
	private CtrlBossBase	bossCtrl;
	private OpenFlags 		openFlags;
	/// <summary>
	/// Seconds left before the boss entrance; 0 means no countdown is pending.
	/// </summary>
	private float			bossDelay;
	
	/// <summary>
	/// Normalized path position saved on open when RETURN_TO_CURRENT is set, otherwise -1.
	/// </summary>
	private float 							retPosition;
	private List<RoadPatternSpawner.SPAWNROAD> 	retPattern;

	private Action<PlayMode> 				openCompleted;
	private Action<PlayMode> 				closeCompleted;

	public override PlayMode.Mode playMode { get { return Mode.Boss; } }

	protected override void Start()
	{
		bossDelay = 0.0f;
	}
	
	protected override void Update()
	{
		if ( bossDelay <= 0.0f )
			return;

		bossDelay -= Time.deltaTime;
		// The entrance fires once, and setting the delay to 0 clears any negative overshoot so
		// Update stays idle afterward.
		if ( bossDelay <= 0.0f )
		{
			bossCtrl.AppearStart( false );
			bossDelay = 0.0f;
		}
	}

	/// <summary>
	/// Clears only the energy-skip flag set by LockAndRemoveEnchant; OnCloseMode clears both skip
	/// flags.
	/// </summary>
	public void ResetModeState()
	{
		InGameParameters.SkipEnergyReduce = false;
	}

	public override void	OpenMode( OpenFlags flags, Action<PlayMode> pfnOpenCompleted = null, Action<PlayMode> pfnCloseCompleted = null )
	{
		openFlags = flags;
		bossDelay = 0.0f;

		// The listener makes the boss-clear UI event call CloseMode, which removes it again.
		EventManager.RegisterListener( EventManager.EVENTTYPE.GameBossClearUITriggerFinished, OnClearMode );
		LockAndRemoveEnchant();

		EventManager.InvokeEvent( EventManager.EVENTTYPE.StopComboSystem, true );
        PlayerController.RunCtrl.BackupTwoWaySplitType();

		// The rest of opening continues in OnReadyToOpenMode once the fade-in finishes.
		GlowFadeIn( OnReadyToOpenMode );

		openCompleted = pfnOpenCompleted;
		closeCompleted = pfnCloseCompleted;

		if ( ( openFlags & PlayMode.OpenFlags.SPAWN_BOSSROAD ) == PlayMode.OpenFlags.SPAWN_BOSSROAD )
			RoadPatternInfo.spawnerMgr.despawnAroundObject( "E_Invincible_02", 900.0f );

		// Saves the road list and position so OnReadyToCloseMode can resume the run from the same
		// spot.
		if ( ( openFlags & PlayMode.OpenFlags.RETURN_TO_CURRENT ) == PlayMode.OpenFlags.RETURN_TO_CURRENT )
		{
			retPosition = PlayerController.RunCtrl.Path.GetNormalizedPosition();
			retPattern = RoadPatternSpawner.Roads;
		}
		else
		{
			retPosition = -1.0f;
			retPattern = null;
		}

		// Remains true until OnReadyToCloseMode resets it.
		RoadPatternMgr.spawnBossRoad = true;
	}

	/// <summary>
	/// Dereferences bossCtrl without a check, so it needs OnReadyToOpenMode to have spawned the
	/// boss first.
	/// </summary>
	public override void CloseMode()
	{
		bossDelay = 0.0f;

		EventManager.UnregisterListener( EventManager.EVENTTYPE.GameBossClearUITriggerFinished, OnClearMode );
		bossCtrl.Action_Stop();

		PlayerController.Input.LockSwipe = false;
		SoundManager.Instance.PlayBGM( InGameParameters.BGM );

		EventManager.InvokeEvent( EventManager.EVENTTYPE.StopComboSystem, false );
        PlayerController.RunCtrl.ReturnTwoWaySplitType();
		PlayerController.Prefab.SetOnGround();

		GlowFadeIn( OnReadyToCloseMode );
	}

	public override void	StopMode()
	{
		bossDelay = 0.0f;
		EventManager.InvokeEvent( EventManager.EVENTTYPE.ChangeSkillLock, false );

		ResetModeState();
		// The boss may not exist yet if the mode is stopped before the open fade-in finishes.
		if ( null != bossCtrl )
			bossCtrl.Action_Stop();
	}

	public override void	ResumeMode()
	{
		if ( null != bossCtrl )
			bossCtrl.Action_Resume();
	}

	/// <summary>
	/// For the transition, blocks swipes, makes the player invincible, disables fall death, and
	/// pauses energy drain and distance gain.
	/// </summary>
	private void LockAndRemoveEnchant()
	{
		PlayerController.Input.LockSwipe   = true;
		InGameManager.Invincible           = true;
		PlayerController.Die.EnableFallDie = false;

		InGameParameters.SkipEnergyReduce = true;
		InGameParameters.SkipDistanceAdded = true;
	}

	private void UnlockAndReset()
	{
		if ( true == bossCtrl.ReadyToPlay )
		{
			// Swipes unlock only once the boss is ready to play, and they stay locked in tutorials
			// numbered 4 or lower.
			if ( InGameParameters.InGameMode != LRInGameMode.INGAME_MODE_TUTORIAL || InGameParameters.TutorialNumber > 4 )
				PlayerController.Input.LockSwipe = false;
		}
		InGameManager.Invincible           = false;
		PlayerController.Die.EnableFallDie = true;
	}

	// callback
	private void OnReadyToOpenMode()
	{
		bossDelay = 0.0f;

		// Since && binds tighter than ||, this is true for a stage mission with boss theme 1 or 4,
		// or for normal or free-character mode with theme 1 or 4. These themes get one back road
		// and reversed swipes; the same test appears twice more in this class.
		if( ( InGameParameters.StageInfo != null && InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && ( InGameParameters.StageInfo.bossThemeId == 1 || InGameParameters.StageInfo.bossThemeId == 4 ) ) 
			||  ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER )&& ( InGameParameters.ThemeId == 1 || InGameParameters.ThemeId == 4 ) )
		{
			RoadPatternSpawner.BackRoadCount = 1;
			PlayerController.Input.ReverseSwipe = true;
		}

		EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerAnim, ( int )PlayerController.ANIMEVENT.Run );

		// The fade-out leads on to OnOpenMode.
		GlowFadeOut( OnOpenMode );

		RoadPatternSpawner.CurRoad.OnExitRoad();
		EventManager.InvokeEvent( EventManager.EVENTTYPE.ChangeSkillLock, true );
		EventManager.InvokeEvent( EventManager.EVENTTYPE.BossFadeOutFinished );

		// 보스후보중 하나
		if ( GamePlayData.SubBossNo < 0 )
			GamePlayData.SubBossNo = 0;

		// boss road
		if ( ( openFlags & PlayMode.OpenFlags.SPAWN_BOSSROAD ) == PlayMode.OpenFlags.SPAWN_BOSSROAD )
		{
			// Removes every spawned object and restarts the spawner on the boss road with the
			// player centered.
			RoadPatternInfo.spawnerMgr.DespawnAll();
			RoadPatternSpawner.Stop();
			PlayerController.RunCtrl.Path.ClearToCenter();
			RoadPatternSpawner.Play( eSpecialStageRoadType.BossStageRoadType );

			if ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL ||
		 		 InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER )
			{
				// Adds a 3-second lead in normal and free-character modes before the boss entrance
				// delay is added below.
				bossDelay += 3.0f;
			}
		}

		if( ( InGameParameters.StageInfo != null && InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && ( InGameParameters.StageInfo.bossThemeId == 1 || InGameParameters.StageInfo.bossThemeId == 4 ) ) 
		   ||  ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER )&& ( InGameParameters.ThemeId == 1 || InGameParameters.ThemeId == 4 ) )
		{
			PlayerController.RunCtrl.Seek( 0.3f );
		}

		// boss
		bossCtrl = ( Instantiate( MapFileManager.BossInfo.prefab ) as GameObject ).GetComponent<CtrlBossBase>();
		// Parents the boss to this mode object, 200 units ahead along local z.
		bossCtrl.transform.parent        = transform;
		bossCtrl.transform.localPosition = new Vector3( 0.0f, 0.0f, 200.0f );
		bossCtrl.OnEventScene_EnterStageB();
		// Example: with the 3-second road lead and an fEnterStageDelay of 2.0, Update starts the
		// entrance after 5.1 seconds.
		bossDelay += bossCtrl.fEnterStageDelay + 0.1f;

		EventManager.InvokeEvent( EventManager.EVENTTYPE.GameBoss, true );

		CameraSelector.UpdateCameraPos( 100.0f ); 

		PlayerController.Skill.StopInvincible( true );

		PlayerController.Effect.ClearSweatEffect();
		PlayerController.Effect.setSweatEffect( false );

		PlayerController.Effect.checkAndAttachSlideParticle();
	}

	private void OnOpenMode()
	{
		EventManager.InvokeEvent( EventManager.EVENTTYPE.BossHideTitle );
		UnlockAndReset();

		if ( null != openCompleted )
			openCompleted( this );
	}

	private void OnReadyToCloseMode()
	{
		// Stops the camera and clears spawns, effects and pooled objects before the road is
		// rebuilt for the return.
		CameraSelector.StopCamera();
		RoadPatternInfo.spawnerMgr.Clear();
		RoadPatternSpawner.Stop();
		PlayerController.Effect.ClearSweatEffect();
		PlayerController.Effect.EffectAllStop( false );
		ObjectPoolManager.Instance.DespawnAllObjectPool();

		if(  ( InGameParameters.StageInfo != null && InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && ( InGameParameters.StageInfo.bossThemeId == 1 || InGameParameters.StageInfo.bossThemeId == 4 ) ) 
			||  ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER )&& ( InGameParameters.ThemeId == 1 || InGameParameters.ThemeId == 4 ) )
		{
			RoadPatternSpawner.BackRoadCount = 0;
		}

		PlayerController.RunCtrl.Path.ClearToCenter();
		if ( ( openFlags & PlayMode.OpenFlags.RETURN_TO_CURRENT ) == PlayMode.OpenFlags.RETURN_TO_CURRENT )
			RoadPatternSpawner.Play( retPattern, ( retPosition >= 1.0f ? 0.99f : retPosition ) );
		else
		{
			if ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL )
			{
			}
			else
			{
				// On the last level, where playLevel + 1 equals levelCount (for example 4 + 1 ==
				// 5), play loops back; otherwise it levels up, and tutorials do neither.
				if ( ( GamePlayData.playLevel + 1 ) == MapFileManager.LevelInfo.levelCount )
					GamePlayData.PlayLoopPrevLevel();
				else
					GamePlayData.PlayLevelUP();
			}
			RoadPatternSpawner.Play( eSpecialStageRoadType.ReturnFromBossStageRoadType );
		}

		// Ends the boss-road state set by OpenMode.
		RoadPatternMgr.spawnBossRoad = false;

		CameraSelector.SelectCameraGroup( CameraSelector.CAMERAGROUP.Default, CameraSelector.CAMERATYPE.Run );
		CameraSelector.ResetCamera( false );
		EventManager.InvokeEvent( EventManager.EVENTTYPE.GameBossOut );

		// The fade-out leads on to OnCloseMode.
		GlowFadeOut( OnCloseMode );

		CameraSelector.UpdateCameraPos( 1000.0f ); 

		PlayerController.Input.ReverseSwipe = false;

		RoadPatternInfo.spawnerMgr.despawnAroundObject( "E_Invincible_02", 1000.0f );
		// OnCloseMode calls Invincible again with 5 seconds after this fade-out.
		PlayerController.Skill.Invincible( 100.0f, true );

		PlayerController.Effect.setSweatEffect( true );
		PlayerController.Effect.checkAndAttachSweatEffect();

		PlayerController.Effect.checkAndAttachSlideParticle();
	}

	private void OnCloseMode()
	{
		bossCtrl.OnDespawnEnable();
		// Clearing the reference lets StopMode and ResumeMode skip the boss once it is gone.
		bossCtrl = null;

		InGameParameters.SkipEnergyReduce = false;
		InGameParameters.SkipDistanceAdded = false;

		PlayerController.Skill.Invincible( 5.0f, true, false, true );
		// Turns on the energy warning when energy is below the reduce warning value and the
		// warning is not already on.
		if ( !InGameParameters.EnergyWarning && InGameParameters.CurrentEnergy < InGameParameters.GetReduceWarningValue() )
			InGameParameters.EnergyWarning = true;

		if ( null != closeCompleted )
			closeCompleted( this );
	}

	/// <summary>
	/// Matches the EventManager listener signature; the event type and parameters are ignored.
	/// </summary>
	private void OnClearMode( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		CloseMode();
	}

	/// <summary>
	/// Both fade helpers play the same whitein sound with a white glow fade.
	/// </summary>
	private void GlowFadeIn( ScreenManager.DefCallbackDelegate onComplete )
	{
		ScreenManager.FadeIn( ScreenManager.FADINGSTYLE.Glow, Color.white, onComplete );
		SoundManager.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundEffectItem.game_whitein ) );
	}

	private void GlowFadeOut( ScreenManager.DefCallbackDelegate onComplete )
	{
		ScreenManager.FadeOut( ScreenManager.FADINGSTYLE.Glow, Color.white, onComplete );
		SoundManager.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundEffectItem.game_whitein ) );
	}
}
