/*
 * Lists obstacle and moving-object sounds from 0 up, with NONE at -1 below the real range. Max is
 * 38, one past game_relay at 37, and equals the count of real sounds.
 */
using UnityEngine;

public enum eSoundEffectObstacleMove : int{

	/// <summary>
	/// default(eSoundEffectObstacleMove) is 0, which is game_o_move_car and not NONE, so an unset
	/// field reads as game_o_move_car.
	/// </summary>
	NONE = -1 				,

	game_o_move_car = 0 		,
	game_o_move_tram			,
	game_o_move_cart		 	,
	game_o_move_spacecraft_1 	,
	game_o_move_spacecraft_2 	,
	game_o_move_cart_stop 		,
	game_o_move_horse 			,
	game_o_move_roller 			,
	game_o_move_statuette_1 	,
	game_o_move_statuette_2 	,
	game_o_move_tram_stop 		,
	game_o_move_stop 			,
	game_o_closedoor_a 			,	// 12
	game_o_closedoor_b 			,	// 13

	game_o_woodroll 			,	// 14
	game_o_obsup_1 				,	// 15
	game_o_obsup_2 				,	// 16
	game_o_warning_2 			,	// 17
	game_o_warning_1 			,	// 18
	game_o_obsup_3 				,	// 19
	game_o_bridge 				,	// 20

	game_o_T3_train_2 				,	// 21
	game_o_T3_train_cargo 				,	// 22
	game_o_move_adballoon 			,	// 23
	game_o_crash_groundfountain_1 			,	// 24
	game_o_crash_groundfountain_2 			,	// 25
	game_o_stop_adballoon 			,	// 26
	game_o_stop_horse 			,	// 27
	game_o_crash_helirobot_1 			,	// 28
	game_o_crash_helirobot_2 			,	// 29
	game_npc_runing_surprise 			,	// 30
	game_npc_running 			,	// 31
	game_o_crash_fire 			,	// 32
	game_o_move_fire 			,	// 33

	game_o_forest_move_stone 		,	// 34
	game_o_forest_move_wood  		,	// 35
	game_o_forest_move_woodcar  	,	// 36

	game_relay                   ,   // 37

	Max 					


}
