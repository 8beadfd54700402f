/*
 * Four skill sounds take 0 to 3 after NONE at -1, and Max is 4.
 */
using UnityEngine;

public enum eSoundEffectSkill : int{
	NONE = -1 ,

	skill_mj_bgm = 0 ,
	skill_mj_start  	,
	skill_mj_end    	,
	skill_mj_obs_dis    ,
	


	Max 					


}
