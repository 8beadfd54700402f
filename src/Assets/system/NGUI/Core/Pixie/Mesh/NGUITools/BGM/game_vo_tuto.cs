/*
 * Five tutorial sounds take 0 to 4, so Max, 5, is their count.
 */
using UnityEngine;

public enum eSoundTutorial : int{
	tuto_v_embarrased = 0  		,
	tuto_v_happy 				,
	tuto_v_in 					,
	tuto_ui_button				,
	tuto_ui_dialogue			,

	Max 					


}
