/*
 * Boss battle countdown on the HUD. BossShowInfo resets the hurry-up state and shows the boss's
 * starting time. BossBattleTimer updates the time and, when a hit reduced it, flashes a
 * time-reduce effect. Once the time drops under six seconds, SetTimeText raises BossHurryUp and
 * starts the warning tweens; notiStart makes this happen once per show.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IUHUDBossTimer : MonoBehaviour
{
	public Text normalTimeText;
	public Text notiTimeText;
	public GameObject timeReduceImage;
	public Image bossIcon;

	public CanvasGroup noti;
	public STweenScale notiTweenScale;
	public STweenAlpha notiTweenAlpha;
	public STweenScale attackTweenScale;

	public GameObject attacEffectBG;

	
	/// <summary>
	/// True once the under-six-seconds warning has started; only BossShowInfo clears it.
	/// </summary>
	bool notiStart = false;

	private IEnumerator Start()
	{

		while (!GameObjectSingleton<EventManager>.Loaded) yield return null;

		EventManager.RegisterListener(EventManager.EVENTTYPE.BossBattleTimer, BossBattleTimer);
		EventManager.RegisterListener(EventManager.EVENTTYPE.BossShowInfo, BossShowInfo);
	}

	private void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.BossBattleTimer, BossBattleTimer);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.BossShowInfo, BossShowInfo);
	}

	void BossShowInfo(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		bool bShow = (bool)pars[0].bval;
		if(bShow)
		{
			notiStart = false;
			noti.alpha = 0.0f;
			transform.localScale = Vector3.one;
			CtrlBossBase CBB = (CtrlBossBase)pars[1].oval;
			SetTimeText((int)CBB.fBattleTime);
		}
		else
		{
			notiStart = false;
			notiTweenAlpha.Stop();
			notiTweenScale.Stop();
		}
	}
	
	void BossBattleTimer(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		float fBattleTime = (float)pars[0].fval;
		bool isTimeReduce = (bool)pars[1].bval;


		SetTimeText((int)fBattleTime);
		
		if (isTimeReduce)
		{
			StartCoroutine(ShowTimeReduceNoti());
		}
	}

	private IEnumerator ShowTimeReduceNoti()
	{
		// The shared alpha tween is not restarted while the hurry-up warning is using it.
		if(!notiStart && !notiTweenScale.IsPlaying())
		{
			notiTweenAlpha.Begin();
			attackTweenScale.Begin();
		}

		attacEffectBG.SetActive(true);
		timeReduceImage.SetActive(true);
		yield return new WaitForSeconds(timeReduceImage.GetComponent<STweenAlpha>().Duration);
		// Leaves the alpha tween running if the hurry-up warning began during the wait.
		if(!notiStart)
		{
			notiTweenAlpha.Stop();
		}		
		attackTweenScale.Stop();

		attacEffectBG.SetActive(false);
		timeReduceImage.SetActive(false);

		
		yield break;
	}

	private void SetTimeText(int time)
	{
		// Example: 125 seconds gives 02:05, and 5 seconds gives 00:05 and triggers the warning.
		int min = time / 60;
		int sec = time % 60;
		normalTimeText.text = string.Format("{0}:{1}", min.ToString("00"), sec.ToString("00"));
		notiTimeText.text = string.Format("{0}:{1}", min.ToString("00"), sec.ToString("00"));

		if(!notiStart && min == 0 && sec < 6)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.BossHurryUp);
			notiStart = true;
			notiTweenAlpha.Begin();
			notiTweenScale.Begin();
		}
	}
}
