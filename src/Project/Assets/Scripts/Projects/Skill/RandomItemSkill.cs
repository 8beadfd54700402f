/*
 * Runs a random item draw: a CharPirateLeonard event plays a shuffle animation and may fire one of
 * the serialized item skill events, and a CharFrankenLeonard event hands that event type to either
 * the fever and magnet skills or the giant skill. ReceiveSkillEnable picks the branch, and
 * startRaomBoostCheck decides success and the item index before starting the checkRandomBoostItem
 * coroutine. The coroutine owns the effect transforms until it ends by calling SkillDisable, which
 * hides whatever is left. SkillDisable also takes CharFrankenLeonard back from the three sibling
 * skills that Initialize looked up, so Initialize must run before any event arrives.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class RandomItemSkill : SkillBase
{
	[SerializeField] float m_skillStartDelay;
	/// <summary>
	/// Draw pool: the chosen index selects both the icon shown and the event type fired, and each
	/// entry covers an equal share of the draw range.
	/// </summary>
	[SerializeField] List<ItemSkillData> m_listItemData = new List<ItemSkillData>();

	[System.Serializable]
	public class ItemSkillData
	{
		public SkillEventManager.SkillEventType skillEventType;
		public Sprite skillIcon;
	}

	Transform m_shuffleBoost;
	Transform m_boostSelectEffect;
	Transform m_boostFailEffect;
	SpriteRenderer m_selectItemSprite;
	int m_selectItemIndex;


	FeverRunSkill feverSkill;
	GiantModeSkill giantSkill;
	MagnetSkill magnetSkill;

	/// <summary>
	/// Subscribes to both trigger types; CharFrankenLeonard is later removed while in use and put
	/// back by SkillDisable.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		skillType = SkillType.RandomBoost;

		listItemEventType.Add(SkillEventManager.SkillEventType.CharPirateLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharFrankenLeonard);
	}

	public override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Counter-scales the shuffle effect against its parent's world scale so it keeps its own size,
	/// e.g. a parent lossyScale of 2 gives a local scale of 0.5.
	/// </summary>
	private void LateUpdate()
	{
		if (m_shuffleBoost != null && m_shuffleBoost.parent != null) {
			Vector3 temp = m_shuffleBoost.parent.lossyScale;
			m_shuffleBoost.localScale = new Vector3(1 / temp.x, 1 / temp.y, 1 / temp.z);
		}
	}

	public override void Initialize()
	{
		base.Initialize();

		// The as-casts give null if the found skill has another type, and the later calls on these
		// fields do not check for null.
		feverSkill = PlayerController.Skill.FindSkill(SkillType.FeverModeSkill) as FeverRunSkill;
		giantSkill = PlayerController.Skill.FindSkill(SkillType.GiantSkill) as GiantModeSkill;
		magnetSkill = PlayerController.Skill.FindSkill(SkillType.MagnetSkill) as MagnetSkill;
	}

	public override void Reset()
	{
		
	}

	public override void CleanUp()
	{
		base.CleanUp();
	}

	public override void SkillEnable (float time = -1)
	{
		base.SkillEnable(time);
	}

	public override void SkillDisable()
	{
		base.SkillDisable();


		if (m_shuffleBoost != null)
		{
			HideEffect(m_shuffleBoost, 0f);
			m_shuffleBoost = null;
		}
		if (m_boostSelectEffect != null)
		{
			HideEffect(m_boostSelectEffect, 0f);
			m_boostSelectEffect = null;
		}
		if (m_boostFailEffect != null)
		{
			HideEffect(m_boostFailEffect, 0f);
			m_boostFailEffect = null;
		}

		// Stopping by name only reaches the coroutine because it was started by the same string
		// name.
		StopCoroutine("checkRandomBoostItem");

		// Re-arms the one-shot CharFrankenLeonard trigger and clears it from the siblings,
		// whichever one the random roll gave it to.
		if (!listItemEventType.Contains(SkillEventManager.SkillEventType.CharFrankenLeonard))
		{
			InsertSkillEvent(SkillEventManager.SkillEventType.CharFrankenLeonard);
		}
		feverSkill.RemoveSkillEventType(SkillEventManager.SkillEventType.CharFrankenLeonard);
		magnetSkill.RemoveSkillEventType(SkillEventManager.SkillEventType.CharFrankenLeonard);
		giantSkill.RemoveSkillEventType(SkillEventManager.SkillEventType.CharFrankenLeonard);
	}


	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(skillEventType, pars);

		switch (skillEventType)
		{
			case SkillEventManager.SkillEventType.CharPirateLeonard:
				{
					// The first parameter is passed on as the success rate, not used as a
					// duration.
					float skillTime = pars[0].fval;
					startRaomBoostCheck(skillTime);

					SkillEnable();
				}
				break;

			case SkillEventManager.SkillEventType.CharFrankenLeonard:
				if (listItemEventType.Contains(SkillEventManager.SkillEventType.CharFrankenLeonard))
				{
					// Removing its own entry makes a repeat CharFrankenLeonard event do nothing
					// here until SkillDisable adds it back.
					RemoveSkillEventType(SkillEventManager.SkillEventType.CharFrankenLeonard);
					float skillTime = pars[0].fval;

					
					// The integer draw is 0 to 99, so the 0..60 branch wins on 61 of 100 values
					// and the giant skill gets the other 39.
					int raondomRate = UnityEngine.Random.Range(0, 100);
					
					if (raondomRate <= 60)
					{
						feverSkill.InsertSkillEvent(SkillEventManager.SkillEventType.CharFrankenLeonard);
						magnetSkill.InsertSkillEvent(SkillEventManager.SkillEventType.CharFrankenLeonard);
					}
					else
					{
						giantSkill.InsertSkillEvent(SkillEventManager.SkillEventType.CharFrankenLeonard);
					}


					SkillEnable(skillTime);

					// Re-broadcasts the same event type with skillTime after it has been handed to
					// the chosen sibling skills.
					EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.CharFrankenLeonard, skillTime);
				}


				break;
		}
	}

	void startRaomBoostCheck(float rate)
	{
		// A positive tier value replaces the incoming rate outright; zero or less keeps it.
		float gainRate = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.BOOST_RANDOM_UP, rate);
		if (gainRate > 0f)
		{
			rate = gainRate;
		}


		// Succeeds when rate exceeds an integer 0..99, e.g. rate 30 succeeds on draws 0..29, and a
		// rate of 100 or more always succeeds.
		if (rate > UnityEngine.Random.Range(0,100))
		{
			float raondomRate = UnityEngine.Random.Range(0f, rate);

			// Splits [0, rate] into Count equal buckets: with rate 30 and 3 items each bucket is
			// 10 wide, so a draw of 17.4 gives index 1.
			m_selectItemIndex = (int)(raondomRate / (rate / m_listItemData.Count));
			StartCoroutine("checkRandomBoostItem", true);
		}
		else
		{
			StartCoroutine("checkRandomBoostItem", false);
		}
	}

	IEnumerator checkRandomBoostItem(bool isSuccess)
	{
		// A duration of -1 keeps the shuffle effect until it is hidden here or in SkillDisable.
		m_shuffleBoost = ShowEffect("E_Skill_04_Item_Shuffle", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), -1f);
		m_shuffleBoost.GetComponent<Animator>().Play("A_Item_Shuffle");
		m_shuffleBoost.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;

		m_selectItemSprite = m_shuffleBoost.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
		m_selectItemSprite.sprite = null;

		yield return new WaitForSeconds(1.35f);


		// The open flash lives for 0.1s and is hidden by hand, then 0.05s more passes before the
		// result shows.
		m_boostSelectEffect = ShowEffect("E_Skill_04_Item_Open", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, true);

		yield return new WaitForSeconds(0.1f);
		if (m_boostSelectEffect != null)
		{
			HideEffect(m_boostSelectEffect, 0f);
			m_boostSelectEffect = null;
		}


		yield return new WaitForSeconds(0.05f);

		if (isSuccess)
		{
			// Hides the shuffling sprite and shows the chosen item's icon on the inner sprite that
			// was cleared above.
			m_shuffleBoost.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
			m_selectItemSprite.sprite = m_listItemData[m_selectItemIndex].skillIcon;

			m_shuffleBoost.GetComponent<Animator>().Play("A_Item_Shuffle_open");

			yield return new WaitForSeconds(m_skillStartDelay);

			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(m_listItemData[m_selectItemIndex].skillEventType, 5f);

			HideEffect(m_shuffleBoost, 0f);
			m_shuffleBoost = null;
		}
		else
		{
			ShowEffect("E_Skill_04_Item_Fail", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 0.8f);
		}

		SkillDisable();
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, 5, 0f);
	}

	/// <summary>
	/// Halves the open flash while in giant mode and restores it otherwise; only that effect is
	/// adjusted here.
	/// </summary>
	protected override void KeepEffectScale(bool isGiantMode)
	{
		base.KeepEffectScale(isGiantMode);

		if (isGiantMode)
		{
			if (m_boostSelectEffect != null)
			{
				m_boostSelectEffect.localScale = Vector3.one / 2;
			}

		}
		else
		{
			if (m_boostSelectEffect != null)
			{
				m_boostSelectEffect.localScale = Vector3.one;
			}
		}
	}

}
