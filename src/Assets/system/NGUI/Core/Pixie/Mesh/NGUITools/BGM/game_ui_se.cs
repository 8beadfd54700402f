/*
 * Numbers UI and in-game interface sounds in blocks that restart at explicit bases such as 1000,
 * 1100 and 2000. Each unmarked member takes one more than the member before it. The values are
 * therefore not a dense range: NONE is -1, the buttons take 0 to 9, and Max is set to 10000 rather
 * than to a count. A loop from 0 to Max passes many integers that have no name.
 */
using UnityEngine;

public enum eSoundUI : int{
	NONE = -1 ,
	/// <summary>
	/// Because 0 is ui_button_1, default(eSoundUI) is that button sound and not NONE.
	/// </summary>
	ui_button_1 = 0,								

	ui_button_2 									,
	ui_button_itemchoice 							,
	ui_button_questget 								,
	ui_button_sendheart 							,
	ui_button_start 								,
	ui_button_tab 									,
	ui_button_tg_off 								,
	ui_button_tg_on 								,
	ui_button_windowup 								,

	/// <summary>
	/// This block runs from 1000 to ui_gage at 1008.
	/// </summary>
	ui_character_twinkle 						= 1000 ,	
	ui_collect_reward 								,
	ui_c_choice 									,

	ui_c_selected 									,
	ui_character_buy 								,
	ui_character_levelup 							,
	ui_tierup 										,

	ui_treasure_equip								,
	ui_gage 										,

	ui_treasure_gacha_a 						= 1100 ,
	ui_treasure_gacha_b 							,
	ui_treasure_gacha_levelup 						,
	ui_treasure_gacha_reward  						,
	ui_treasure_inven_equip  						,
	ui_treasure_inven_levelup 						,

	ui_gacha_levelup 								,
	ui_gacha_material 								,

	/// <summary>
	/// 1201 and 1202 carry no name, so casting either to eSoundUI gives an unnamed value for which
	/// Enum.IsDefined returns false.
	/// </summary>
	ui_theme_dot								= 1200 ,
	ui_theme_unlock 							= 1203 ,
	ui_theme_move 								= 1204 ,

	/// <summary>
	/// These are six consecutive values, 1251 to 1256, so ui_themechoice_1 + 2 is ui_themechoice_3
	/// at 1253.
	/// </summary>
	ui_themechoice_1 							= 1251 ,
	ui_themechoice_2 								,
	ui_themechoice_3 								,
	ui_themechoice_4 								,
	ui_themechoice_5 								,
	ui_themechoice_6 								,

	ui_giftbox_reward							= 1300 ,	

	ui_trophy_stamp 							= 1400 ,
	ui_trophy_whiteout 								,

	ui_partytime_popup 							= 1500 ,
	ui_partytime_open 								, 
	ui_capsule_open 								, 

	ui_intro 									= 1600 ,
	ui_splash 									    ,

	ui_stamp 									= 1700 ,

	ui_ready_character_equip 					= 1800 ,
	ui_ready_relay_unlock 						,
	ui_heart_use 								,
	ui_key_use 								    ,
	/// <summary>
	/// The explicit 1851 follows the 1800 run, which holds 1800 to 1803 above it.
	/// </summary>
	ui_stage_open 						        = 1851 , 

	ui_tuto_open 								= 1900 , 
	ui_map_cutscene 						    = 1950 ,			

	ui_ingame_hud_v_catch 						= 2000 ,	
	ui_ingame_hud_score_10000 						,	
	ui_ingame_hud_score_100000 						,	
	ui_ingame_skill_e_ready 							,	
	ui_ingame_skill_v_ready 						,	

	ui_ingame_toast_mission 						,	
	ui_ingame_toast_score 							,
	ui_ingame_toast_popup_a 						,

	ui_ingame_hp_emergency 							,	// 2008
	ui_ingame_mission_failed  						,	// 2009
	ui_ingame_mission_toast  						,	// 2010
	ui_ingame_partytime_mission 					,	// 2011
	ui_ingame_sallybonus_get_all 					,	// 2012
	ui_ingame_item_sallybonus  						,	// 2013
	ui_ingame_toast_trophy  						,	// 2014
	ui_ingame_toast_score_best  						,	// 2015

	/// <summary>
	/// This block restarts at 2100 after the 2000 run ends at 2015, and it goes up to
	/// ui_ingame_combo_off at 2106.
	/// </summary>
	ui_ingame_combo							= 2100 , 
	ui_ingame_combo_hyper  						,
	ui_ingame_combo_max  							,	
	ui_ingame_combo_super  							,
	ui_ingame_combo_ten  							,	
	ui_ingame_combo_twenty  						,	
	ui_ingame_combo_off  							,

	ui_ingame_v_mission						= 2200 ,
	ui_ingame_speedup  								,
	ui_ingame_bonus_score 							,
	ui_ingame_start_ani_1      						,
	ui_ingame_start_ani_3      						,

	ui_ingame_boss_clear 							= 2300 ,	
	ui_ingame_boss_pass 							,	
	ui_ingame_boss_capsule 							,	
	ui_ingame_boss_warning 							,	// 2303
	ui_ingame_boss_fail 							,	// 2304
	ui_ingame_boss_success  						,	// 2305
	ui_ingame_boss_hurryup 							,	// 2306

	ui_ingame_gameover_counting_c 					= 2400 ,		
	ui_ingame_gameover  							,		// 2401

	ui_ingame_score 								= 2600 ,		
	ui_ingame_sub_score 							,		
	ui_ingame_score_done 							,		
	ui_ingame_stamp_d 								,		
	ui_ingame_result_best_score 					,		// 2604
	ui_ingame_result_high_score 					,		// 2605	

	ui_ingame_capsule 								= 2700 ,
	ui_ingame_capsule_open 							,

	ui_ingame_levelup 								= 2800 ,
	ui_ingame_v_rank_up 							,
	ui_ingame_v_sallyclear 							,
	ui_ingame_relay 								,		// 2803
	ui_ingame_revive 								,		// 2804
	ui_ingame_v_sallybonus 							,		// 2805
	ui_ingame_revive_counting_1sec					,		// 2806
	ui_ingame_revive_counting_end					,		// 2807
	ui_ingame_stage_clear							,		// 2808
	ui_ingame_stage_failed							,		// 2809

	ui_beginner_crash 								= 2901 , // 2901
	ui_tuto_popup									,	// 2902
	ui_tuto_open_sally								,		// 2903
	ui_tuto_open_shop								,	// 2904
	ui_ingame_gage									,	// 2905

	/// <summary>
	/// Common sounds take 9000 to 9009, ending at ui_theme_open.
	/// </summary>
	ui_common_v_cheer								= 9000 ,		
	ui_common_v_upgrade  							,		
	ui_common_firework  							,		
	ui_cloud_open  									,	
	ui_cloud_close  								,	
	ui_tutorial_typing 								,		
	ui_windowpopup 								,		
	ui_common_levelup	 							,		
	ui_theme_common 								,		
	ui_theme_open 								,		


	/// <summary>
	/// Max is fixed at 10000, above the highest member at 9009. It bounds the values but does not
	/// count them.
	/// </summary>
	Max  = 10000				


}
