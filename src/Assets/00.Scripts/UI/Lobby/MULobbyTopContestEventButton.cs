/*
 * Shows the current competition event in the lobby with a countdown to its end, and shows a mark
 * when a reward can be claimed. The event arrives through the ChallengeEvent setter or the
 * UpdateChallengeEvent UI event. The button hides itself once the event's end time has passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MULobbyTopContestEventButton : MonoBehaviour 
{
	[SerializeField]
	private Text timerText;
	[SerializeField]
	private GameObject mark;
	
	private int lastSecond;

	private LRCompetitionEvent challengeEvent;
	public LRCompetitionEvent ChallengeEvent
	{
		set
		{
			// Only accepts a value while no event is held, so repeated assignments are ignored
			// until UpdateTime clears the event on expiry.
			if(challengeEvent == null)
			{
				challengeEvent = value;
				this.SetData();
			}
		}
	}

	private void Start()
	{
		UIEventManager.RegisterListener (UIEventManager.EVENTTYPE.UpdateChallengeEvent, UpdateEvent);
	}
	
	private void OnDestroy()
	{
		UIEventManager.UnregisterListener (UIEventManager.EVENTTYPE.UpdateChallengeEvent, UpdateEvent);
	}
	
	private void Update()
	{
		if((int)Time.timeSinceLevelLoad != lastSecond)
		{
			this.UpdateTime ();

			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}
	
	public void OnClickButton()
	{
		MUSpecialChallengePop.ShowPop();
	}
	
	private void SetData()
	{
		if(challengeEvent != null)
		{
			this.gameObject.SetActive(true);
			
			timerText.text = string.Empty;
			mark.SetActive(this.IsMark());
			
			this.UpdateTime ();
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
	
	private bool IsMark()
	{
		if (challengeEvent != null){
			// Returns true on the first unreceived reward whose target is at or below userPoint.
			// For example, with userPoint 150, an unreceived target of 100 shows the mark.
			foreach(LRCompetitionEventReward challengeReward in challengeEvent.rewards)
			{
				if(challengeReward.received == false && challengeReward.target <= challengeEvent.userPoint)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	private void UpdateTime()
	{
		if(challengeEvent != null)
		{
			if(challengeEvent.pEnd > GameInfoManager.CurrentMillis.Millis)
			{
				timerText.text = StringUtil.GetLeftTimeText(challengeEvent.pEnd);
			}
			else
			{
				// Clearing the field makes SetData hide the button and lets the setter accept the
				// next event.
				challengeEvent = null;
				this.SetData();
			}
		}
	}
	
	private void UpdateEvent(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Bypasses the setter's null check, so a held event is replaced directly with
		// GameInfoManager.CompetitionEvent.
		challengeEvent = GameInfoManager.CompetitionEvent;
		this.SetData();
	}
}
