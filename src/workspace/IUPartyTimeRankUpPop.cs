/*
 * Rank-up popup that shows the player's row and the overtaken player's row together, plays effects
 * and sounds, and offers to share the rank-up. Show stores the server response and the hide
 * callback before the popup opens. OnCompleteHide later passes that same response back to the
 * caller. Sharing first asks the server whether the target can receive a message, and only then
 * asks the player to confirm.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
using System;

public class IUResultRankUpPop : UEPopup
{
	public delegate void OnHideRankingUpPop(ResGameDataUpdate resp);

	private const float TWEEN_DURATION = 0.3f;

	public IUResultRankItem winnerRanking;
	public IUResultRankItem loserRanking;

	public ParticleSystem paperEffect;
	public ParticleSystem lightEffect;

	public Text msgText;

	private ResGameDataUpdate serverResp;

	private OnHideRankingUpPop onHideRankingUpPop;

	/// <summary>
	/// Gets the popup instance from LRUIManager and opens it, with an optional callback that runs
	/// after the popup has hidden.
	/// </summary>
	public static void ShowPop(ResGameDataUpdate resp, OnHideRankingUpPop onHideRankingUpPop = null)
	{
		LRUIManager.GetInstantiateComponent<IUResultRankUpPop>(UIComponents.INGAME_RANK_UP).Show(resp, onHideRankingUpPop);
	}

	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(null);

		paperEffect.Play(true);
		lightEffect.Play(true);
		winnerRanking.GetComponent<STweenPosition>().Begin();
		loserRanking.GetComponent<STweenPosition>().Begin();
		// Halfway through the winner's slide, SwapSiblingInvoke moves the winner row to the last
		// sibling, so it is drawn above the loser row from then on.
		Invoke("SwapSiblingInvoke", winnerRanking.GetComponent<STweenPosition>().Duration / 2f);

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_firework));
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_v_rank_up));
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(null);

		// Hands back the response given to Show, so the caller can carry on with it once the popup
		// is gone.
		if (this.onHideRankingUpPop != null)
		{
			this.onHideRankingUpPop(this.serverResp);
		}
	}

	/// <summary>
	/// Both rows must be filled before base.Show starts the tween, so the popup never appears with
	/// stale rows.
	/// </summary>
	public void Show(ResGameDataUpdate resp, OnHideRankingUpPop onHideRankingUpPop)
	{
		this.serverResp = resp;
		this.onHideRankingUpPop = onHideRankingUpPop;

		winnerRanking.GameRanking = resp.me;
		loserRanking.GameRanking = resp.target;

		Init();

		base.Show(TWEEN_DURATION, true);
	}

	public void Hide()
	{
		base.Hide(TWEEN_DURATION, true);
	}

	#region Event Methods
	public void OnClickClose()
	{
		Hide();
	}
	/// <summary>
	/// Guests get a toast and the popup stays open. In the editor the popup just hides. Otherwise
	/// the popup hides when the target cannot receive messages, or after a sent message has been
	/// recorded on the server.
	/// </summary>
	public void OnClickShare()
	{
		if (GameInfoManager.IsGuestLogin)
		{
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.LINE_GUEST_CANNOT_SHOW_OFF), 1.5f);
			return;
		}

		if (Application.isEditor)
		{
			Hide();
			return;
		}

		LRServerAPI.GetMessageReceiveState(loserRanking.GameRanking.memberNo, (ResGetReceiveMessageState resp) =>
		{
			if (resp.sendable)
			{
				MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.MSG_SEND_LINE_MSG_TO_FRIEND), () =>
				{
					MUCommonLoading.ShowProgress();

					List<string> receivers = new List<string>();
					receivers.Add(loserRanking.GameRanking.mid);

					List<LGMessageType> messageTypes = new List<LGMessageType>();
					messageTypes.Add(LGMessageType.rankup_1);
					messageTypes.Add(LGMessageType.rankup_2);

					// The int overload of Random.Range excludes its upper bound, so the index is 0
					// or 1 and picks rankup_1 or rankup_2.
					LineManager.SendLineMessage(receivers, messageTypes[UnityEngine.Random.Range(0, messageTypes.Count)], (int result) =>
					{
						MUCommonLoading.HideProgress();

						// A result of 0 counts as success, and only then is the send recorded on
						// the server. Any other result shows an error toast and leaves the popup
						// open.
						if (result == 0)
						{
							LRServerAPI.SendLineMessage(loserRanking.GameRanking.mid, "SHARE", (ResSendLineMessage respSendMsg) =>
							{
								Hide();
							});
						}
						else
						{
							MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.ERROR_SHOW_OFF_RANK_UP), 1.5f);
						}
					});
				}, () =>
				{
				});
			}
			else
			{
				Hide();
			}
		});
	}
	#endregion


	void Init()
	{
		msgText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_RESULT_RANKUP_GUIDE);
	}

	void SwapSiblingInvoke()
	{
		winnerRanking.transform.SetAsLastSibling();
	}
}
