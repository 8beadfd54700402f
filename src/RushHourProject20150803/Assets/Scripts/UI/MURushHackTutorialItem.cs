/*
 * Shows one row of the tutorial test list: its index, tutorial type and stored state, grayed out
 * when the index is not a defined tutorial type. Clicking toggles the state between DONE and READY
 * in the local tutorial list, sends it to the server, and redraws on the response.
 */
using UnityEngine;
using UnityEngine.UI;

public class MURushHackTutorialItem : UEListComponent 
{
#region UI components
	[SerializeField]
	GameObject isTutorialObj;
	[SerializeField]
	Text indexText;
	[SerializeField]
	Text typeText;
	[SerializeField]
	Text stateText;

	[SerializeField]
	CanvasGroup enabledCanvas;
	[SerializeField]
	CanvasGroup disabledCanvas;
#endregion

#region Params
	int tix;
	LRTutorialType type;
	LRTutorialState state;
#endregion

#region Properties
	public int TutorialIndex
	{
		set
		{
			tix = value;

			// Only a defined enum value reads a state; otherwise type becomes NONE and state keeps
			// its previous value.
			if(System.Enum.IsDefined(typeof(LRTutorialType), value))
			{
				type = (LRTutorialType)value;
				state = (LRTutorialState)GameInfoManager.GetTutorials()[value];
			}
			else
			{
				type = LRTutorialType.NONE;
			}

			SetData();
		}
	}
#endregion

	public void OnClickChange()
	{
		state = (state == LRTutorialState.DONE)? LRTutorialState.READY : LRTutorialState.DONE;
		GameInfoManager.GetTutorials()[(int)type] = (int)state;

		LRServerAPI.UpdateTutorialState(resp =>
		{
			SetData();
		});
	}

	void SetData()
	{
		// Index 7 shows as "007".
		indexText.text = tix.ToString("000");

		if(type != LRTutorialType.NONE)
		{
			enabledCanvas.alpha = 1;
			disabledCanvas.alpha = 0;

			isTutorialObj.SetActive(LRTutorialManager.CheckTutorial(type));
			typeText.text = type.ToString();
			if(state == LRTutorialState.DONE)
			{
				stateText.text = UETool.ConvertToColorRichText(Color.red, state.ToString());
			}
			else
			{
				stateText.text = UETool.ConvertToColorRichText(Color.gray, state.ToString());
			}
		}
		else
		{
			enabledCanvas.alpha = 0;
			disabledCanvas.alpha = 1;
		}
	}
}
