using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 618

#if !DISABLE_SPAWNPOOL
#endif


public class CharAnimEvent : MonoBehaviour
{
	// Action 관련 ================================================================
	// Inspector에서 Key값 설정
	public int nCharActionGroupID = 0;
	
	private Transform m_jumpEffectTr;

	bool gameStarted;

	// Monobehaviour ================================================================
	private IEnumerator Start()
	{
		while (GameObjectSingleton<EventManager>.Loaded == false)
		{
			yield return null;
		}

		EventManager.RegisterListener(EventManager.EVENTTYPE.GameStart, GameStart);
		yield break;
	}

	void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GameStart, GameStart);
	}

	// Method ================================================================
	public virtual Transform PlayAction(CharActionType actionType, eFXNodeKey forceNodeKey = eFXNodeKey.None)
	{
		CharActionData actionData = ContainerDataCharActionTable.GetActionData(nCharActionGroupID, (CharActionType)actionType);

		if (null != actionData)
		{
			PlayCharacterSound(actionType, actionData.SoundKey);

			if (eFXNodeKey.None == forceNodeKey)
			{
				forceNodeKey = actionData.FxNodeKey;
			}

			if (false == string.IsNullOrEmpty(actionData.FxKey)
			   && eFXNodeKey.None != forceNodeKey
			   )
			{
				Transform fxNode = PlayerController.Prefab.GetFXNode(forceNodeKey);
				Transform spawnObj = ObjectPoolManager.SpawnObject(actionData.PoolType, actionData.FxKey, Vector3.zero, Quaternion.identity, fxNode);

				if (null != spawnObj)
				{
					spawnObj.localPosition = Vector3.zero;
					spawnObj.localRotation = Quaternion.identity;
					spawnObj.localScale = Vector3.one;
					ObjectPoolManager.PlayParticle(spawnObj);
				}

				return spawnObj;
			}
		}

		return null;
	}

	public virtual Transform PlayDieAction(DieType dieType)
	{
		try
		{
			CharActionType actionType = (CharActionType)System.Enum.Parse(typeof(CharActionType), dieType.ToString());
			return PlayAction(actionType);
		}
		catch (System.Exception)
		{
			return PlayAction(CharActionType.Die_00_00);
		}
	}

	public virtual void SetAnimRun()
	{
	}

	// Event ================================================================
	public void Run_Walk()
	{
		if (GameObjectSingleton<PlayerController>.Loaded)
		{
			SkillBase skill = PlayerController.FindSkill(SkillType.GiantSkill);

			if (null != skill && skill.IsSkillRunning)
			{
				if (InGameParameters.Runner.itemId == 200002 ||
					InGameParameters.Runner.itemId == 240002)
				{
					PlayAction(CharActionType.Walk);
				}
				else
				{
					PlayAction(CharActionType.Giant_Walk);
				}
			}
			else
			{
				PlayAction(CharActionType.Walk);
			}

			EventManager.InvokeEvent(EventManager.EVENTTYPE.RunWalkStep);
		}
	}

	public void Landing()
	{
	}

	public void Boss_B_Attack_Effect()
	{
	}

	public void Tilt_Landing()
	{
		EventManager.InvokeEvent(EventManager.EVENTTYPE.TiltLanding);
	}

	public void Boss_Clear()
	{
		if(GameObjectSingleton<PlayerController>.Loaded)
		{
			PlayAction(CharActionType.BossClear);
		}
	}

	public void Boss_Pass()
	{
		if (GameObjectSingleton<PlayerController>.Loaded)
		{
			PlayAction(CharActionType.BossPass);
		}
	}

	public void TiltSlide_Rotate1()
	{
		if (GameObjectSingleton<PlayerController>.Loaded)
		{
			PlayAction(CharActionType.TiltSlide_rotate1);
		}
	}

	public void TiltSlide_Rotate2()
	{
		if (GameObjectSingleton<PlayerController>.Loaded)
		{
			PlayAction(CharActionType.TiltSlide_rotate2);
		}
	}

	public void TiltRail_Smile()
	{
		if (GameObjectSingleton<PlayerController>.Loaded)
		{
			PlayAction(CharActionType.TiltRail_Smile);
		}
	}

	public void TiltRail_ShakeArm()
	{
		if (GameObjectSingleton<PlayerController>.Loaded)
		{
			PlayAction(CharActionType.TiltRail_ShakeArm);
		}
	}

	public void Run_Face()
	{
		if (!gameStarted)
		{
			return;
		}

		if (GameObjectSingleton<PlayerController>.Loaded)
		{
			PlayAction(CharActionType.Run_Face);
		}
	}

	public void Giant_Run_Walk()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_run_walk);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_Start_Big()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_start_big);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_Start_Effect_Start()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_start_effect_start);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_Start_Effect_Landing()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_start_effect_landing);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_Start_Finish()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_start_finish);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_Step_Big()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_step_big);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_End_Big()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_end_big);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_End_Effect_Landing()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_end_effect_landing);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void Giant_End_Finish()
	{
		AccountMsg msg = AccountMsgFactory.GenerateMsg(E_AccountMsgType.giant_end_finish);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GiantMode, new EventParam(msg));
	}

	public void ShowLobbyEffect()
	{
		CommonDebugLog.Log("LOBBY EFFECT SHOW!");
		CommonDebugLog.Log("LOBBY EFFECT SHOW!");
		CommonDebugLog.Log("LOBBY EFFECT SHOW!");
	}

	// 위는 Event ================================================================
	#region private
	void PlayCharacterSound(CharActionType actionType, string key)
	{
		if (string.IsNullOrEmpty(key))
		{
			return;
		}

		if (actionType == CharActionType.Walk)
		{
			if (InGameParameters.Runner.itemId == 200002)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectRoadFootstep.game_c_footstep_rs));
			}
			else if (InGameParameters.Runner.itemId == 240002)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectRoadFootstep.game_c_footstep_rs));
			}
			else if (InGameParameters.Runner.itemId == 200000 && InGameParameters.FindAndCheckSkill(SkillType.BigJumpSkill))
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectRoadFootstep.game_c_footstep_co_raincoat));
			}
			else if (InGameParameters.Runner.itemId == 250000 && InGameParameters.FindAndCheckSkill(SkillType.ChangeBlueBerry))
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectRoadFootstep.game_c_footstep_br_actress));
			}
			else
			{
				GameObjectSingleton<SoundManager>.Instance.Play(key);
			}
		}
		else if (actionType == CharActionType.Giant_Walk)
		{
			GameObjectSingleton<SoundManager>.Instance.Play(key);
		}
		else if (actionType == CharActionType.BossClear ||
			actionType == CharActionType.BossPass ||
			actionType == CharActionType.TiltSlide_rotate1 ||
			actionType == CharActionType.TiltSlide_rotate2 ||
			actionType == CharActionType.TiltRail_Smile ||
			actionType == CharActionType.TiltRail_ShakeArm
			)
		{
			InGameManager.PlayCharacterSound(key, true);
		}
		else
		{
			InGameManager.PlayCharacterSound(key, false);
		}
	}

	void GameStart(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		gameStarted = true;
	}
	#endregion
}
