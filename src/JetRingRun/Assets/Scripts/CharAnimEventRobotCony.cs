/*
 * Keeps a pooled turbo-burner effect on each foot: jump and run respawn both, any other action
 * despawns them before playing its own effect, and entering the run animation restores a missing
 * one.
 */
#pragma warning disable 618

using UnityEngine;

public class CharAnimEventRobotCony : CharAnimEvent
{
	// 로봇코니의 발바닥 터보버너 FX는 양발에 따로 붙는다.
	private Transform[] ObjFootTurboFX = new Transform[2];

	public override Transform PlayAction(CharActionType actionType, eFXNodeKey forceNodeKey = eFXNodeKey.None)
	{
		Transform ret = null;

		switch (actionType)
		{
			case CharActionType.Jump:
			case CharActionType.Run:
				{
					// 점프 및 기본동작에선 로봇코니의 두발에 모두 붙은 터보버너를 가지고 있다.
					for (int i = 0; i < ObjFootTurboFX.Length; i++)
					{
						if (null != ObjFootTurboFX[i])
						{
							ObjectPoolManager.Despawn(SpawnPoolType.FXPool, ObjFootTurboFX[i]);
							// Clearing the slot lets SetAnimRun know it must respawn this foot's
							// effect.
							ObjFootTurboFX[i] = null;
						}
					}

					// 왼발에 붙은 터보버너 재생성
					ObjFootTurboFX[0] = base.PlayAction(actionType, forceNodeKey);
					// 오른발에 붙은 터보버너 재생성
					ObjFootTurboFX[1] = ret = base.PlayAction(actionType, eFXNodeKey.D_Muliti_Right);
				}
				break;
			default:
				{
					for (int i = 0; i < ObjFootTurboFX.Length; i++)
					{
						if (null != ObjFootTurboFX[i])
						{
							ObjectPoolManager.Despawn(SpawnPoolType.FXPool, ObjFootTurboFX[i]);
							ObjFootTurboFX[i] = null;
						}
					}

					ret = base.PlayAction(actionType, forceNodeKey);
				}
				break;
		}

		return ret;
	}

	public override void SetAnimRun()
	{
		base.SetAnimRun();

		// Filling only empty slots keeps repeated calls from stacking duplicate effects.
		if (null == ObjFootTurboFX[0])
		{
			ObjFootTurboFX[0] = base.PlayAction(CharActionType.Run, eFXNodeKey.D_Muliti_Left);
		}

		if (null == ObjFootTurboFX[1])
		{
			ObjFootTurboFX[1] = base.PlayAction(CharActionType.Run, eFXNodeKey.D_Muliti_Right);
		}
	}
}
