/*
 * Drives the ready state: an InGameReady event forces the player skill dispatcher into ready,
 * unless a skill is running or ready is already complete. Coins held in m_CollectCoins are pulled
 * toward the ready check object every LateUpdate, with a pull that grows with run speed, and
 * SkillDisable hands them back to the player tag. Initialize registers the PlayerTilt listener
 * that CleanUp unregisters, so the two calls come as a pair.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReadySkill : SkillBase
{
	BoxCollider collierReadyCheck;
	GameObject readyCheck;

	BoxCollider collierRemoveCheck;

	[SerializeField] AttachEffectInfo m_readyEffectFx;

	Transform m_readyNodeTr;
	Transform m_readyEffectTr;
	Transform m_readyTailEffectTr;


	AudioObject soundBase;

	float readySpeed = 15f;
	bool radiusClose;
	Vector3 radiusDef;
	Vector3 readyPosition = new Vector3(0, -1f, 0f);

	[SerializeField]
	Vector3 readySize = new Vector3(15f, 15f, 15f);

	/// <summary>
	/// Coins being pulled in, keyed by int; LateUpdate moves them and SkillDisable releases them.
	/// </summary>
	Dictionary<int,MapObjectBase> m_CollectCoins = new Dictionary<int, MapObjectBase>();

	[SerializeField] float m_colliderZposGap = -0.5f;


	public float zScale = 1f;

	protected override void Awake()
	{
		base.Awake();

		skillType = SkillType.ReadySkill;

		listItemEventType.Add(SkillEventManager.SkillEventType.InGameReady);		
	}

	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
	}

	void LateUpdate()
	{
		// Keeps moving held coins even after the skill stops running, as long as any remain in the
		// dictionary.
		if (IsSkillRunning || m_CollectCoins.Count > 0)
		{
			foreach (var it in m_CollectCoins)
			{
				ProcessSkill(it.Value);
			}
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	public override void Initialize()
	{
		base.Initialize();

		if (m_readyEffectFx != null)
		{
			m_readyEffectFx.Initialize();
		}

		Reset();

		m_CollectCoins.Clear();

		EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerTilt, OnPlayerTilt);	
	}

	public override void Reset ()
	{
		System.Type tType = typeof(ReadySkill);

		if(tType != null)
		{
		}
	}

	public override void SkillEnable(float time = -1)
	{
		base.SkillEnable(time);
	}

	public override void SkillDisable ()
	{
		base.SkillDisable();




		foreach(KeyValuePair<int,MapObjectBase> it in m_CollectCoins)
		{
			it.Value.collectorName = TagsManager.PlayerTag;
		}
		m_CollectCoins.Clear();


		if(soundBase != null)
		{
			soundBase.Stop();
			soundBase = null;
		}

		this.StopCoroutine("checkShowEffect");

		EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
	}

	public override void CleanUp ()
	{
		base.CleanUp();

		m_CollectCoins.Clear();

		EventManager.UnregisterListener(EventManager.EVENTTYPE.PlayerTilt, OnPlayerTilt);
		if(m_readyEffectFx != null)
		{
			m_readyEffectFx.Cleanup();
		}

		if (m_readyEffectTr != null)
		{
			HideEffect(m_readyEffectTr, 0f);
			m_readyEffectTr = null;
		}
	}


	void OnPlayerTilt(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
	}

	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
	{
		// Checked before the base call, so a busy or already-ready player ignores the event
		// completely.
		if(PlayerController.Skill.IsSkill || PlayerController.Skill.IsSkillReadyComplete)
		{
			return;
		}


		base.ReceiveSkillEnable(type, pars);

		// Once a use index is set, event types listed after it are ignored.
		if(m_skillUseIndex != -1 && listItemEventType.IndexOf(type) > m_skillUseIndex)
		{
			return;
		}

		switch (type)
		{
			case SkillEventManager.SkillEventType.InGameReady:
				PlayerController.Skill.Dispatch.SkillReadyForce();
				break;
		}
	}

	IEnumerator checkShowEffect()
	{
		ShowEffect("E_Skill_03_Lamp_Start", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 1.5f);
		yield return new WaitForSeconds(0.2f);
		// Creates the looping lamp only if none exists, so running this again does not stack a
		// second one; CleanUp hides it.
		if(m_readyEffectTr == null)
		{
			m_readyEffectTr = ShowEffect("E_Skill_03_Lamp", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front));
		}
	}

	public void ProcessSkill(MapObjectBase mapObject)
	{
		if(mapObject != null && mapObject.gameObject.activeSelf)
		{
			// Maps run speed to pull speed linearly: speed 13 gives 15 and speed 25 gives 35.
			readySpeed = ((PlayerController.RunCtrl.Speed - 13f)/12) * 20f + 15f;

			// Velocity builds up every frame, so the Lerp factor below grows until it reaches 1,
			// where Vector3.Lerp clamps and the coin lands on the target.
			mapObject.velocity += Time.deltaTime * readySpeed;

			mapObject.cachedTransform.position = Vector3.Lerp(mapObject.cachedTransform.position, readyCheck.transform.position, mapObject.velocity*Time.deltaTime);
		}	
	}
}
