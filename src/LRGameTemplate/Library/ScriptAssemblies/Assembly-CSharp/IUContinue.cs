/*
 * Runs the in-game continue popup shown when a run ends: after an optional delay it either goes
 * straight to the result or offers a revive with a countdown. PlayGameOver picks the revive panel
 * (free ticket, sale price or normal price) and the message for the current rebirth request, then
 * counts down one sprite per second. The buttons stay locked until the show tween completes.
 * OnClickRevive, OnClickCancel and the end of the countdown each end the popup; resultCalled and
 * btnClickDisable make sure only one of them acts. CallResult raises the GameResult event at most
 * once per instance.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;



public class IUContinue : UEPopup

{

	private const float HIDE_DELAY = 3f;

	public override bool Closeable

	{

		get

		{

			return false;

		}

	}

	[SerializeField]
	private Text continueMsgText;

	[SerializeField]
	private GameObject countImage;

	[SerializeField]
	private Sprite[] countSprites;

	[SerializeField]
	private Animator continueWingAnimator;
	
	[SerializeField]
	private GameObject revivePay;
	[SerializeField]
	private Text revivePriceValueText;
	
	[SerializeField]
	private GameObject reviveFree;
	[SerializeField]
	private Text reviveFreeItemValueText;

	[SerializeField]
	private GameObject reviveSale;
	[SerializeField]
	private Text originPriceValueText;
	[SerializeField]
	private Text salePriceValueText;
	[SerializeField]
	private GameObject saleTagImage;
	[SerializeField]
	private Text saleDescText;

	/// <summary>
	/// Set once the outcome is decided, either by CallResult or by a revive click; both click
	/// handlers and CallResult return early after that.
	/// </summary>
	private bool resultCalled;
	/// <summary>
	/// Holds the last countdown tick sound so a button click can stop it partway through.
	/// </summary>
	private AudioObject countSound;
	/// <summary>
	/// Starts true so clicks do nothing until OnCompleteShow unlocks the buttons; it is set back to
	/// true whenever the popup is closing.
	/// </summary>
	private bool btnClickDisable = true;
	
	/// <summary>
	/// Gets the popup component from LRUIManager and starts the game-over sequence on it.
	/// </summary>
	public static void ShowPop(bool continuePass, bool pauseStop, float waitTime)
	{
		LRUIManager.GetInstantiateComponent<IUContinue>(UIComponents.INGAME_CONTINUE_POP).Show(continuePass, pauseStop, waitTime);
	}

	/// <summary>
	/// Unlocks the buttons only after the show tween completes. During the revive tutorial they
	/// stay locked, and there is no countdown to end the popup either.
	/// </summary>
	protected override void OnCompleteShow(object[] onCompleteParms = null)
	{
		base.OnCompleteShow(onCompleteParms);

		if (!InGameParameters.IsReviveTutorial)
			btnClickDisable = false;
	}

	/// <summary>
	/// A pause stop ignores both arguments and uses zero delay with continuePass true, so it goes
	/// straight to the game-over result without offering a revive.
	/// </summary>
	public void Show(bool continuePass, bool pauseStop, float waitTime)
	{
		if (pauseStop)
		{
			StartCoroutine(PlayGameOver(0f, true));
		}
		else
		{
			StartCoroutine(PlayGameOver(waitTime, continuePass));
		}
	}
	
	public void OnRevive()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
		InGameManager.SetRebirthScreen();
	}

	public void OnClickCancel()
	{
	    if (btnClickDisable || resultCalled)
			return;

		btnClickDisable = true;
		// Stops the PlayGameOver countdown so it cannot hide the popup or reach CallResult a
		// second time.
		StopAllCoroutines();
		
		if (countSound != null)
			countSound.Stop();
		if (showing)
		{
			Hide(DEFAULT_TWEEN_DURATION, true);
		}
			
		CallResult();
	}

	/// <summary>
	/// Setting resultCalled before the rebirth screen opens makes any later CallResult do nothing,
	/// so GameResult is not raised for a revived run.
	/// </summary>
	public void OnClickRevive()
	{
	    if (btnClickDisable || resultCalled)
			return;

		btnClickDisable = true;
		resultCalled = true;
		StopAllCoroutines();
		
		if (countSound != null)
			countSound.Stop();
		Hide(DEFAULT_TWEEN_DURATION, true);
		InGameManager.SetRebirthScreen();
	}
	
	/// <summary>
	/// The delay uses scaled time (WaitForSeconds), so it depends on the current time scale. The
	/// revive panel is filled in even when continuePass skips the revive offer.
	/// </summary>
	private IEnumerator PlayGameOver(float delay, bool continuePass)
	{
		yield return new WaitForSeconds(delay);

		LRGameEvent eventInfo = GameInfoManager.GetGameEvent(GameEventCategory.REVIVE_SALE);

		bool isEventEnable = false;
		if (eventInfo != null && GameInfoManager.OnTime(eventInfo.pStart, eventInfo.pEnd))
		{
			isEventEnable = true;
		}
		
		// Panel priority: owned rebirth tickets first, then an active REVIVE_SALE event, then the
		// normal ruby price. For example, one ticket shows the free panel even while a sale runs.
		if (InGameParameters.RebirthTicketCount > 0)
		{
			this.revivePay.SetActive(false);
			this.reviveFree.SetActive(true);

			this.reviveSale.SetActive(false);
			
			this.reviveFreeItemValueText.text = string.Format("{0:0}", InGameParameters.RebirthTicketCount);
			
		}
		else if( isEventEnable )
		{
			this.revivePay.SetActive(false);
			this.reviveFree.SetActive(false);
			
			this.reviveSale.SetActive(true);
			this.saleTagImage.SetActive(true);
			this.originPriceValueText.text = string.Format("{0:0}", GameInfoManager.GetShopInfoByType(LRShopProductType.REVIVE_TICKET_RUBY).price);
			this.salePriceValueText.text = string.Format("{0:0}", GameInfoManager.GetShopInfoByType(LRShopProductType.REVIVE_TICKET_RUBY_SALE).price);
			
		}
		else
		{
			this.revivePay.SetActive(true);
			this.reviveFree.SetActive(false);

			this.reviveSale.SetActive(false);
			this.saleTagImage.SetActive(false);
			
			this.revivePriceValueText.text = string.Format("{0:0}", GameInfoManager.GetShopInfoByType(LRShopProductType.REVIVE_TICKET_RUBY).price);
		}

		if (isEventEnable)
		{
			this.saleDescText.text = string.Format("{0}\n{1} {2}", 
			                                       LRLocalize.GetText(LRLanguage.TextType.INGAME_EVENT_CONTINUE_SALE),
				                                   LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME), 
			                                       StringUtil.GetLeftTimeText(eventInfo.pEnd)
			                                       );
		}
		// The sale line follows the event alone, so it can appear next to the free-ticket panel
		// too.
		this.saleDescText.gameObject.SetActive(isEventEnable);
		
		if (!continuePass)
		{
			string message = string.Empty;
			// Stores the chosen request type in InGameParameters, so the choice is kept outside
			// this popup as well.
			InGameParameters.rebirthRequestType = InGameParameters.IsShowRebirth();
			
			switch (InGameParameters.rebirthRequestType)
			{
				case REBIRTH_REQUEST_TYPE.POTION:
					message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_REVIVE_POSION);
					break;

				case REBIRTH_REQUEST_TYPE.MY_WEEK:
					message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_REVIVE_WEEK_RECORD);
					break;

				case REBIRTH_REQUEST_TYPE.FRIEND:
					message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_REVIVE_RANK_UP);
					break;

				case REBIRTH_REQUEST_TYPE.BEST_SCORE:
					message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_REVIVE_MY_BEST);
					break;

				case REBIRTH_REQUEST_TYPE.TROPHY:
					// The remaining gap fills the trophy's own format string. For example, max 50
					// and current 38 give 12 in place of {0}; the cast to int drops any fraction.
					var gap = (int)(InGameParameters.rebirthRequestMaxValue - InGameParameters.rebirthRequestCurrentValue);
					message = string.Format(InGameParameters.rebirthRequestTrophy.reviveDesc, gap);
					break;
				case REBIRTH_REQUEST_TYPE.STAGE_MISSION:
					if (InGameParameters.IsStagemissionValidFinished())
					{
						message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_CONTINUE_STAGE_MISSION_COMPLETE);
					}
					else
					{
						message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_CONTINUE_STAGE_MISSION_FAIL);
					}
					break;
				case REBIRTH_REQUEST_TYPE.STAGE_PARTYTIME:
					message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_CONTINUE_PARTYTIME);
					break;
				default:
					message = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_REVIVE_DEFAULT);
					break;

			}

			// The localized text may hold a literal backslash-n, which is turned into a real line
			// break before the common energy line is added below it.
			continueMsgText.text = string.Format("{0}\n{1}", message.Replace("\\n", "\n"), LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_CONTINUE_COMMON_CHARACTER_ENERGE));
			
			base.Show(DEFAULT_TWEEN_DURATION, true);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_revive));
			continueWingAnimator.SetTrigger("WING");
			
			if ( InGameParameters.IsReviveTutorial )
			{
				LRTutorialManager.ShowTutorialPop(LRTutorialType.INGAME_TUTORIAL_REVIVE);
				// In the tutorial only the first count sprite is shown; no timer runs, so the
				// tutorial flow must end the popup.
				SetCountImage(0);
			}
			else
			{
				// 카운트 다운 시작
				for (int count = 0; count < countSprites.Length; ++count)
				{
					SetCountImage(count);
					
					// The last sprite plays the end sound and the others play the one-second tick.
					// With three sprites the countdown lasts three seconds; with none, the popup
					// hides and the result fires at once.
					if (count == countSprites.Length - 1)
					{
						countSound = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_revive_counting_end));
					}
					else
					{
						countSound = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_revive_counting_1sec));
					}
			
					yield return new WaitForSeconds(1f);
				}
				
				// Locks the buttons before hiding so a late click cannot act while the hide tween
				// runs.
				btnClickDisable = true;
				base.Hide(DEFAULT_TWEEN_DURATION, true);
				CallResult();
			}
		}
		else
		{
			// The continuePass path plays the game-over sound and goes to the result with no
			// revive offer.
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_gameover));
			base.Hide(DEFAULT_TWEEN_DURATION, true);
			CallResult();
		}
	}
	
	/// <summary>
	/// Shows the sprite for this step and resizes the image to the sprite's native size, because
	/// the count sprites can differ in size.
	/// </summary>
	private void SetCountImage(int count)
	{
		countImage.GetComponent<Image>().sprite = countSprites[count];
		countImage.GetComponent<Image>().SetNativeSize();
		countImage.GetComponent<Animator>().Play(0);
	}
	
	private void CallResult()
	{
	    // Guard that lets GameResult fire once per popup, whichever of the timeout or cancel paths
	    // gets here first.
	    if (resultCalled)
			return;
		
		resultCalled = true;
	    btnClickDisable = true;
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GameResult, new EventParam[]{});
	}
}
