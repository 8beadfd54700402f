/*
 * Six footstep sounds take 0 to 5 after NONE at -1, so Max, 6, counts them.
 */
using UnityEngine;
public enum eSoundEffectRoadFootstep : int{
	NONE = -1 ,

	game_c_footstep_1 = 0  				,
	game_c_footstep_2 						,
	game_c_footstep_rs 						,
	game_c_footstep_co_raincoat 			,
	game_c_footstep_br_actress 				,
	game_c_footstep_le_board 				,



	Max 																								,

}
