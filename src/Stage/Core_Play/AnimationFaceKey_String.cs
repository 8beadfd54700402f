using System;

// Face keys (ids in 06_Data/FaceAnimationMultiple and FaceAnimationBoss) chosen by the NPC runners and the bosses.
public static class AnimationFaceKey_String
{
	// Run face of an NPC runner, by its random run type 0..1.
	public static readonly string[] NPC_Run =
	{
		MultipleFaceKeyConvStr.Get(eMultipleFaceKey.NP_MO_Run_00),
		MultipleFaceKeyConvStr.Get(eMultipleFaceKey.NP_MO_Run_01),
	};

	public static class BossFaceKey
	{
		// Face set of the boss of a theme: theme 0 is Sally (boss A), theme 1 is Sally B; other bosses have no face animation.
		static string GetPrefix(int themeId)
		{
			switch (themeId)
			{
				case 0: return "NP_BO_Sally_";
				case 1: return "NP_BO_SA_B_";
			}
			return null;
		}

		// Face of a boss action; type picks a variant (idle/attack number, or left/right for a line change).
		// Empty when the boss has no face for it.
		public static string GetKey(int themeId, ACTION_STATE state, int type)
		{
			string prefix = GetPrefix(themeId);
			if (prefix == null)
			{
				return string.Empty;
			}

			string face;
			switch (state)
			{
				case ACTION_STATE.Idle: face = string.Format("Idle_{0:00}", type); break;
				case ACTION_STATE.Appear: face = "Appear_00"; break;
				case ACTION_STATE.Attack: face = string.Format("Attack_{0:00}", type); break;
				case ACTION_STATE.AttackFail: face = "Fail_00"; break;
				case ACTION_STATE.Damage: face = "Damage_00"; break;
				case ACTION_STATE.LineChange: face = "Move_00"; break;
				case ACTION_STATE.SpecialAttack_Start: face = "SpecialAttack_00"; break;
				case ACTION_STATE.Victory: face = "Victory_00"; break;
				case ACTION_STATE.Die_Start: face = "Die_00"; break;
				default: return string.Empty;
			}

			string key = prefix + face;
			if (state == ACTION_STATE.LineChange && !Enum.IsDefined(typeof(eBossFaceKey), key))
			{
				key = prefix + (type == 0 ? "Move_L_00" : "Move_R_00");
			}
			return Enum.IsDefined(typeof(eBossFaceKey), key) ? key : string.Empty;
		}
	}
}
