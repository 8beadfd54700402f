/*
 * Lists item and in-game event sounds numbered upward from 1, because NONE takes the implicit 0
 * and is therefore also default(eSoundEffectItem). Max ends one past the last sound, so it counts
 * NONE as well.
 */
using UnityEngine;

public enum eSoundEffectItem : int{

	NONE 					,

	game_item_cherry_1 	,
	game_item_cherry_2 			,
	game_item_cherry_3 			,
	game_item_coin 				,
	game_item_magnet_1 			,
	game_item_magnet_2 			,
	game_item_shield_1 			,
	game_item_shield_2 			,
	game_item_shield_3 			,
	game_item_speed 			,
	game_item_spring 			,
	game_item_star_1 			,
	game_item_star_2 			,

	game_c_skill 				,
	/// <summary>
	/// Trailing numbers track the implicit values: game_c_skill is 14, making this 15. Adding a
	/// member above shifts every later value and leaves these notes out of step.
	/// </summary>
	game_multiple_camera 		, // 15
	game_multiple_normal 		, // 16
	game_multiple_idle 			, // 17
	game_whitein 				, // 18
	game_whiteout 				, // 19

	game_multiple_big 			, // 20

	game_item_largestar 		, // 21, 
	game_item_speed_up 			, // 22  
	game_o_target 				, // 23  
	game_item_spring_big 		, // 24  
	game_item_bonus_abc 		, // 25  
	game_item_bonus 			, // 26  
	game_item_shield_4 			, // 27  
	game_item_blueberry 		, // 28  
	game_item_cake 				, // 29  
	game_item_capsule 			, // 30  
	game_item_speed_2 			, // 31  
	game_item_largestar_end 	, // 32  
	game_item_capsule_appear 	, // 33  
	game_item_hp_big 			, // 34  
	game_item_hp_small 			, // 35  

	game_item_sallybonus_all 	, // 36  
	game_item_sallybonus 		, // 37  
	game_item_sallybonus_ice  	, // 38  
	game_sallybonus_get_score 	, // 39  

	game_item_coin_l     		, // 40
	game_item_coin_m     		, // 41
	game_stage_clear_door     	, // 42

	game_item_firework          , // 43
	game_item_speed_slow        , // 44
	game_item_skill_act        , // 45

	game_o_trigger_4			, // 46


	/// <summary>
	/// Max is 47, one past game_o_trigger_4, so an array of Max slots has room for NONE plus every
	/// sound.
	/// </summary>
	Max 					


}
