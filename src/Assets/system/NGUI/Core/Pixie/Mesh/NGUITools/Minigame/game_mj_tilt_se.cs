/*
 * Minigame sounds take 0 to 11 after NONE at -1, so Max, 12, counts them; 0 is also the default.
 */
using UnityEngine;

public enum eSoundEffectMinigame : int{
	NONE = -1 ,

	tilt_slide_1 = 0					,
	tilt_slide_2 						,
	tilt_B_slide 						,
	game_tiltspace_2 					,

	game_tilt_riseup 					,
	tilt_rail_road                   	,
	tilt_rail_tlit_1 					,	// 06,
	tilt_rail_tlit_2 					,	// 07,

	tilt_slide_idle						,
	tilt_rail_in 						,
	tilt_rail_out 						,
	tilt_slide_forest_1                   ,

	Max 					


}
