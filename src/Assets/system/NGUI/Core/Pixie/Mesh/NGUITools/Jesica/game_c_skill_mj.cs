/*
 * Numbers character sounds in blocks with explicit bases: 0 to 3 for the first game_c sounds, then
 * 5001 onward, 6001 onward for the die_c sounds, one block per character name from 10001 to 13001,
 * and shared skill sounds from 20001. NONE is -1. Max follows skill_common_roket at 20005, so Max
 * is 20006, an upper bound rather than a count.
 */
using UnityEngine;

public enum eSoundEffectCharacter : int{
	NONE = -1 ,

	/// <summary>
	/// default(eSoundEffectCharacter) is 0, which is game_c_revival and not NONE.
	/// </summary>
	game_c_revival = 0  	,
	game_c_landing	 	,
	game_c_face			,
	game_c_start		,

	game_c_speed		= 5001  ,
	game_c_get_item		 	,
	game_c_long_jump		,
	game_c_speed_slow	 	,

	die_c_a				= 6001 ,
	die_c_b						,
	die_c_water					,
	die_c_electricity			,
	die_c_fly_a					,
	die_c_fly_b					,
	die_c_plant					,
	die_c_falldown				,
	die_c_hp					,


	/// <summary>
	/// Within each block members count up by one; for example, skill_jesica_alps_dur is 10014 and
	/// skill_cony_pilot_act is 13011.
	/// </summary>
	skill_jesica_sheriff = 10001		,
	skill_jesica_sheriff_gun		 	,
	skill_jesica_witch_1st 				,
	skill_jesica_witch_2nd 				,
	skill_jesica_vacance 				,
	skill_jesica_roket 					,
	skill_jessica_arabian_act		,
	skill_jessica_cleo 				,
	skill_jessica_fairy				,
	skill_jessica_redcat_act 			,
	skill_jessica_arabian_dur			,
	skill_jessica_redcat_dur 			,
	skill_jessica_alps_act 				,
	skill_jessica_alps_dur 				,

	skill_reonard_ballet_1st = 11001	,
	skill_reonard_ballet_2nd 			,
	skill_reonard_sleep		 			,
	skill_leonard_fighter 				,
	skill_leonard_ninja_act 			,
	skill_leonard_pirate		 		,
	skill_leonard_ninja_dur	 			,
	skill_leonard_board_act 			,
	skill_leonard_board_dur 			,

	skill_brown_pharaoh = 12001			,
	skill_brown_wonder 					,
	skill_brown_actress	 				,
	skill_brown_wave 					,
	skill_brown_rider 					,
	skill_brown_knight 					,
	skill_brown_actress_dur 			,
	skill_brown_mozart_act 				,
	skill_brown_mozart_dur 				,
	skill_brown_dracula_act 			,

	skill_cony_redhood = 13001			,
	skill_cony_roller 					,
	skill_cony_raincoat 				,
	skill_cony_robot_act 				,
	skill_cony_robot_dur	 			,
	skill_cony_robot_fin 				,
	skill_cony_raincoat_dur 			,
	skill_cony_princess_act 			,
	skill_cony_princess_dur 			,
	skill_cony_pilot					,
	skill_cony_pilot_act 				,

	skill_common_start = 20001 ,
	skill_common_start_giant				,		
	skill_common_change_cherry				,
	skill_common_end						,
	skill_common_roket						,	

	Max 

}
