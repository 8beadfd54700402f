using UnityEngine;
using System.Collections;

// Combo chain of the run: each OccurCombo adds to the chain and restarts its keep timer (combo_info's maintaintime);
// the chain ends when the timer runs out. Every step scores its section's score (combo_info) through AddComboPoint
// and shows in the HUD (ComboPointView).
public class ComboSysManager : GameObjectSingleton<ComboSysManager>
{
	public const int MAX_COMBO = 50;			// the HUD has number sprites up to 50

	private int comboCount = 0;
	private float remainTime = 0f;
	private bool stopped = false;
	private LRCombo comboInfo;

	// A chain is running.
	public static bool isActive
	{
		get { return _inst != null && _inst.comboCount > 0; }
	}

	// Length of the running chain.
	public static int TotalComboAmount
	{
		get { return _inst != null ? _inst.comboCount : 0; }
	}

	IEnumerator Start()
	{
		while (GameObjectSingleton<EventManager>.Loaded == false)
		{
			yield return null;
		}

		EventManager.RegisterListener(EventManager.EVENTTYPE.OccurCombo, OnOccurCombo);
		EventManager.RegisterListener(EventManager.EVENTTYPE.StopComboSystem, OnStopComboSystem);
	}

	protected override void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.OccurCombo, OnOccurCombo);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.StopComboSystem, OnStopComboSystem);
		base.OnDestroy();
	}

	// Called by InGameManager every playing frame.
	public void UpdateDeltaTime(float deltaTime)
	{
		if (comboCount == 0)
		{
			return;
		}

		remainTime -= deltaTime;
		if (remainTime <= 0f)
		{
			comboCount = 0;
		}
	}

	void OnOccurCombo(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (stopped)
		{
			return;
		}

		comboCount = Mathf.Min(MAX_COMBO, comboCount + 1 + (int)ComboUpSkill.GetComboSkillCount());
		if (comboInfo == null)
		{
			comboInfo = GameInfoDB.GetComboInfo(new LRCombo());
		}
		float keepTime = comboInfo.MaintainTime + ComboUpSkill.GetComboKeepTime();
		remainTime = keepTime;

		int comboScore = SectionScore(comboCount);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddComboPoint, comboCount, comboScore);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.ComboPointView, comboCount, comboScore, keepTime);
	}

	// Score of the section whose max count the chain has not passed.
	int SectionScore(int count)
	{
		if (count <= comboInfo.Section0_maxcount) return comboInfo.Section0_score;
		if (count <= comboInfo.Section1_maxcount) return comboInfo.Section1_score;
		if (count <= comboInfo.Section2_maxcount) return comboInfo.Section2_score;
		if (count <= comboInfo.Section3_maxcount) return comboInfo.Section3_score;
		return comboInfo.Section4_score;
	}

	// true: the chain is cut and no combo counts until false comes (relay, boss, rebirth, reset).
	void OnStopComboSystem(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		stopped = pars[0].bval;
		if (stopped)
		{
			comboCount = 0;
			remainTime = 0f;
		}
	}
}
