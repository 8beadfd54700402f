// Messages sent from the character's animation events to the in-game objects
public enum E_AccountMsgType
{
	char_anim_run_walk,
	giant_run_walk,
	giant_start_big,
	giant_start_effect_start,
	giant_start_effect_landing,
	giant_start_finish,
	giant_step_big,
	giant_end_big,
	giant_end_effect_landing,
	giant_end_finish,
}
