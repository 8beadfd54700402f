/*
 * Shows a button that leads to the character scene while at least one free-trial character event
 * is running, with up to two timer panels. UpdateEvent collects events from
 * GameInfoManager.FreeEvents whose character exists, is not owned, and whose window is current. It
 * keeps the first two, and SetData loads their sprites. Once per whole second, UpdateTime
 * refreshes the countdown texts, hides panels whose window has ended and drops expired events. It
 * calls CheckEvent to toggle the button whenever a panel becomes visible or an event is dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MULobbyFreeChanceButton : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup timerCanvas1;

	[SerializeField]
	private Image timerImage1;

	[SerializeField]
	private Text timerText1;

	[SerializeField]
	private CanvasGroup timerCanvas2;

	[SerializeField]
	private Image timerImage2;

	[SerializeField]
	private Text timerText2;

	[SerializeField]
	private GameObject button;

	private LRFreeExperienceEvent event1;

	private LRFreeExperienceEvent event2;

	private int lastSecond;

	private void Start()
	{
		UpdateEvent();
	}

	public void OnClickButton()
	{
		MUMenuLoading.ShowLoading(LRSceneType.CHARACTER);
	}

	public void UpdateEvent()
	{
		List<LRFreeExperienceEvent> list = new List<LRFreeExperienceEvent>();
		// No events are collected before the beginner-mode tutorial is done or when FreeEvents is
		// null.
		if (LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE) && GameInfoManager.FreeEvents != null)
		{
			foreach (LRFreeExperienceEvent freeEvent in GameInfoManager.FreeEvents)
			{
				LRCharacter character = GameInfoManager.GetCharacter(freeEvent.itemId);
				if (character != null && !character.having && GameInfoManager.OnTime(freeEvent.pStart, freeEvent.pEnd))
				{
					list.Add(freeEvent);
				}
			}
		}
		// Only the first two matches are used. With fewer matches, the unfilled field keeps
		// whatever it held before, because nothing here clears it.
		if (list.Count > 0)
		{
			event1 = list[0];
			if (list.Count > 1)
			{
				event2 = list[1];
			}
		}
		SetData();
	}

	private void Update()
	{
		if ((int)Time.timeSinceLevelLoad != lastSecond)
		{
			UpdateTime();
			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	private void SetData()
	{
		if (event1 != null)
		{
			timerImage1.sprite = MUCharacterSpriteManager.GetMaskedSprite(event1.itemId);
			timerImage1.SetNativeSize();
		}
		if (event2 != null)
		{
			timerImage2.sprite = MUCharacterSpriteManager.GetMaskedSprite(event2.itemId);
			timerImage2.SetNativeSize();
		}
		CheckEvent();
		UpdateTime();
	}

	private void UpdateTime()
	{
		if (event1 != null)
		{
			if (GameInfoManager.OnTime(event1.pStart, event1.pEnd))
			{
				// The alpha test makes the panel appear, and CheckEvent run, only on the change
				// from hidden to visible rather than every second.
				if (timerCanvas1.alpha == 0f)
				{
					timerCanvas1.alpha = 1f;
					CheckEvent();
				}
				timerText1.text = StringUtil.GetLeftTimeText(event1.pEnd);
			}
			else
			{
				timerCanvas1.alpha = 0f;
				// An event that has not ended keeps its hidden panel and is rechecked. Only an
				// expired event is nulled, after which CheckEvent may hide the button.
				if (event1.pEnd < GameInfoManager.CurrentMillis.Millis)
				{
					event1 = null;
					CheckEvent();
				}
			}
		}
		if (event2 != null)
		{
			if (GameInfoManager.OnTime(event2.pStart, event2.pEnd))
			{
				if (timerCanvas2.alpha == 0f)
				{
					timerCanvas2.alpha = 1f;
					CheckEvent();
				}
				timerText2.text = StringUtil.GetLeftTimeText(event2.pEnd);
			}
			else
			{
				timerCanvas2.alpha = 0f;
				if (event2.pEnd < GameInfoManager.CurrentMillis.Millis)
				{
					event2 = null;
					CheckEvent();
				}
			}
		}
	}

	private void CheckEvent()
	{
		// The button shows if either stored event is inside its window.
		if ((event1 != null && GameInfoManager.OnTime(event1.pStart, event1.pEnd)) || (event2 != null && GameInfoManager.OnTime(event2.pStart, event2.pEnd)))
		{
			button.SetActive(value: true);
		}
		else
		{
			button.SetActive(value: false);
		}
	}
}
