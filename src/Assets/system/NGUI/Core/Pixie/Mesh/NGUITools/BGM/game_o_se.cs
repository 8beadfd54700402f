/*
 * Lists obstacle sounds from 0 up, with NONE at -1 below them. Every member after game_o_crash is
 * implicit, so each value is its position counted from zero. Max comes out at 58, one past
 * game_o_space_gate at 57, and equals the number of real sounds.
 */
using UnityEngine;

public enum eSoundEffectObstacle : int{

	/// <summary>
	/// Because 0 is game_o_crash, default(eSoundEffectObstacle) is that sound and not NONE.
	/// </summary>
	NONE = -1 				,

	game_o_crash = 0 			,
	game_o_crash_car 			,
	game_o_crash_collapse 		,
	game_o_crash_flower 		,
	game_o_crash_fountain 		,
	game_o_crash_car_bang 		,


	game_o_move_fountain 		,

	game_o_electro 				,
	game_scape 					,
	game_o_standby_spacecraft_2		,
	game_o_standby_hologram 	,
	game_o_standby_planet 		,

	game_o_move_fountain2 		,

	game_o_pierrot 				,

	/// <summary>
	/// Trailing numbers mirror the implicit values, for example 14 here after game_o_pierrot at 13.
	/// Inserting or removing a member shifts them all.
	/// </summary>
	game_o_stonefalldown		, // 14
	game_outslide				, // 15

	T1_tilt					,	// 16
	game_o_ballcraft			, // 17
	game_o_helirobot_1			, // 18
	game_o_helirobot_2			, // 19
	game_o_rocket_1				, // 20
	game_o_rocket_2				, // 21
	game_o_T3_safebar			, // 22
	game_o_T3_train_1			, // 23
	game_o_brokenbox			, // 24
	game_o_miniship				, // 25
	game_o_opendoor				, // 26
	game_o_shotdoor1			, // 27
	game_o_sidespring_3			, // 28
	game_o_stone				, // 29
	game_o_telephone			, // 30
	game_o_tornado_2			, // 31
	game_o_trigger_3			, // 32
	game_o_balloonbomb			, // 33
	game_o_opendoor_2			, // 34
	game_o_trafficlight			, // 35

	game_o_opendoor_wood_2		, // 36
	game_o_shotdoor_wood_2		, // 37  
	game_npc_idle				, // 38
	game_npc_crash				, // 39
	game_o_storm				, // 40
	game_o_T5_bomb              , // 41
	game_o_T5_bombwarning       , // 42

	game_o_crash_electro        , // 43
	game_o_crash_train          , // 44
	game_o_crash_water          , // 45
	game_o_crash_wood_1          , // 46
	game_o_crash_wood_2          , // 47
	game_o_crash_wood_3          , // 48

	game_o_forest_creeper        ,// 49
	game_o_forest_lotus          ,// 50
	game_o_forest_lotus_eating   ,// 51
	game_o_forest_statue_fall    ,// 52
	game_o_forest_sunflower_popup,// 53
	game_o_forest_wood_fall      ,// 54
	game_o_forest_wood_popup     ,// 55
	game_o_forest_gate           ,// 56
	game_o_space_gate            ,// 57

	Max 					


}
