using UnityEngine;
using System.Collections;

// Combo chain of the run: each OccurCombo adds to the chain and restarts its keep timer;
// the chain ends when the timer runs out. Every step scores through AddComboPoint and shows in the HUD (ComboPointView).
public class ComboSysManager : GameObjectSingleton<ComboSysManager>
{
	public const int MAX_COMBO = 50;			// the HUD has number sprites up to 50
	public const float COMBO_KEEP_TIME = 3.0f;	// seconds a chain waits for the next combo
	public const int COMBO_SCORE = 10;			// score of one combo step, times the chain length

	private int comboCount = 0;
	private float remainTime = 0f;
	private bool stopped = false;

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
		float keepTime = COMBO_KEEP_TIME + ComboUpSkill.GetComboKeepTime();
		remainTime = keepTime;

		int comboScore = comboCount * COMBO_SCORE;
		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddComboPoint, comboCount, comboScore);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.ComboPointView, comboCount, comboScore, keepTime);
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
