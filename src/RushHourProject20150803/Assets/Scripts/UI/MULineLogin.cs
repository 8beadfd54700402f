/*
 * Blocks input and shows loading during a guest-to-LINE login, hiding both on either result.
 */
using UnityEngine;

public class MULineLogin : MonoBehaviour
{
	public void OnClickLogin()
	{
		MUCommonEventBlockPop.ShowPop();
		MUCommonLoading.ShowProgress();

		LineManager.GuestToLineLogin( (bool success) =>
		                             {
			MUCommonEventBlockPop.HidePop();
			MUCommonLoading.HideProgress();
		});
	}
}
