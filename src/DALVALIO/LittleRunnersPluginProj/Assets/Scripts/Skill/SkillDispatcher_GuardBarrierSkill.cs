/*
 * Puts a shield effect on the player when a CharKnightBrown skill event arrives and keeps it for
 * the event's duration plus bonus time. While the shield is up, obstacles that enter its trigger
 * are crashed, each spawning a short-lived clash effect. On disable, a hide transition plays, the
 * shield is removed after a delay, and the player gets brief invincibility. m_guardBarrier and
 * m_effectNode are set on enable and read by the coroutines and ClashObstacle, and
 * m_listCrashEffect tracks live crash effects so they can all be hidden at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuardBarrierSkill : SkillBase
{
	private Transform m_guardBarrier;
	private Vector3 m_guardPosition;
	private Transform m_effectNode;
	private Transform cameraEffectParentTr;
	/// <summary>
	/// Start and clash effects spawned under m_effectNode; each is removed by
	/// checkRemoveCrashEffect after 0.9 s, or earlier by AllRemoveCrashEffect.
	/// </summary>
	private List<Transform> m_listCrashEffect = new List<Transform>();
	protected override void Awake()
	{
		base.Awake();
		this.skillType = SkillType.GuardBarrier;
		this.listItemEventType.Add(SkillEventManager.SkillEventType.CharKnightBrown);
	}
	public override void Update()
	{
		base.Update();
	}
	private void LateUpdate()
	{
	}
	public override void Initialize()
	{
		base.Initialize();
	}
	public override void Reset()
	{
	}
	public override void CleanUp()
	{
		base.CleanUp();
	}
	public override void SkillEnable(float time = -1f)
	{
		base.SkillEnable(time);
	}
	public override void SkillDisable()
	{
		// Makes repeat disable calls no-ops, so the hide pass and the invincibility grant run once
		// per activation.
		if (!base.IsSkillRunning)
		{
			return;
		}
		base.SkillDisable();
		this.AllRemoveCrashEffect();
		// The hide pass keeps m_guardBarrier alive for its animation and tears it down itself
		// about 1.05 s later (0.25 s plus 0.8 s). It is started by name so ReceiveSkillEnable can
		// cancel it.
		base.StartCoroutine("checkGuardShow", false);
		this.m_guardBarrier.GetComponent<ColliderEvent>().RemoveColliderEvent(new OnColliderEvent(this.OnCharCheckTriggerEvent));
		// Gives the player 2 seconds of invincibility once the shield drops.
		PlayerController.Skill.Invincible(2f, true, false, true);
	}
	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(skillEventType, pars);
		SkillEventManager.SkillEventType skillEventType2 = skillEventType;
		if (skillEventType2 != SkillEventManager.SkillEventType.CharKnightBrown)
		{
			return;
		}
		// pars[0] carries the base duration, which AddBonusTime may extend.
		float num = pars[0].fval;
		num = base.AddBonusTime(num);
		this.SkillEnable(num);
		// Re-enabling while a shield still exists stops any pending hide pass, so it cannot null
		// out the new shield. The old shield is then unsubscribed and hidden at once.
		if (this.m_guardBarrier != null)
		{
			base.StopCoroutine("checkGuardShow");
			this.m_guardBarrier.GetComponent<ColliderEvent>().RemoveColliderEvent(new OnColliderEvent(this.OnCharCheckTriggerEvent));
			base.HideEffect(this.m_guardBarrier, 0f);
		}
		this.m_guardBarrier = base.ShowEffect("E_Skill_01_Big_Shield", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), -1f, false);
		this.m_guardBarrier.GetComponent<ColliderEvent>().AddColliderEvent(new OnColliderEvent(this.OnCharCheckTriggerEvent));
		// The D_Effect child parents the start and clash effects; ClashObstacle also treats it as
		// the sign that a shield is up.
		this.m_effectNode = CommonUtil.FindChildGameObject(this.m_guardBarrier.gameObject, "D_Effect", true).transform;
		this.m_effectNode.gameObject.SetActive(true);
		this.AllRemoveCrashEffect();
		base.StartCoroutine("checkGuardShow", true);
	}
	/// <summary>
	/// With isShow true, the inner shield is hidden for 0.25 s while the start effect plays and is
	/// then shown; with false, it stays visible for 0.25 s and is then hidden.
	/// </summary>
	private IEnumerator checkGuardShow(bool isShow)
	{
		Transform guardBarrierChild = CommonUtil.FindChildGameObject(this.m_guardBarrier.gameObject, "E_Skill_01_Big_Shield", true).transform;
		Transform crashEffect = base.ShowEffect("E_Skill_01_Shield_Start", Vector3.zero, Quaternion.identity, this.m_effectNode, -1f, false);
		base.StartCoroutine("checkRemoveCrashEffect", crashEffect);
		guardBarrierChild.gameObject.SetActive(!isShow);
		yield return new WaitForSeconds(0.25f);
		guardBarrierChild.gameObject.SetActive(isShow);
		// Teardown happens only in the hide pass, and only when the skill has not been re-enabled.
		if (!base.IsSkillRunning && !isShow)
		{
			yield return new WaitForSeconds(0.8f);
			this.AllRemoveCrashEffect();
			base.HideEffect(this.m_guardBarrier, 0f);
			// Clearing both fields makes the next enable skip the old-shield cleanup and makes
			// ClashObstacle ignore hits.
			this.m_guardBarrier = null;
			this.m_effectNode = null;
		}
		yield break;
	}
	private IEnumerator checkRemoveCrashEffect(Transform crashEffect)
	{
		this.m_listCrashEffect.Add(crashEffect);
		yield return new WaitForSeconds(0.9f);
		this.m_listCrashEffect.Remove(crashEffect);
		base.HideEffect(crashEffect, 0f);
		yield break;
	}
	/// <summary>
	/// Hides every tracked effect immediately and empties the list.
	/// </summary>
	private void AllRemoveCrashEffect()
	{
		for (int i = 0; i < this.m_listCrashEffect.Count; i++)
		{
			base.HideEffect(this.m_listCrashEffect[i], 0f);
		}
		this.m_listCrashEffect.Clear();
	}
	private void OnCharCheckTriggerEvent(ColliderEventData data)
	{
		ColliderEventType eventType = data.eventType;
		if (eventType == ColliderEventType.TriggerEnter)
		{
			ObstacleBase component = data.collider.gameObject.GetComponent<ObstacleBase>();
			if (component == null)
			{
				return;
			}
			// Slope obstacles are ignored.
			if (component.isSlopeType)
			{
				return;
			}
			// An obstacle is crashed only if its parent controller exists and lacks NoCrashFlag.
			// It must also be on the Obstacle or Ground layer, or be an NPC.
			if (component.parentController != null && !component.parentController.NoCrashFlag)
			{
				if (data.collider.gameObject.layer == LayerMask.NameToLayer("Obstacle") || data.collider.gameObject.layer == LayerMask.NameToLayer("Ground") || component.obstacleType == ObstacleBase.ObstacleType.NPC)
				{
					this.ClashObstacle(data.collider.gameObject.GetComponent<MapObjectBase>());
				}
			}
		}
	}
	public void ClashObstacle(MapObjectBase obstacle)
	{
		ObstacleBase obstacleBase = obstacle as ObstacleBase;
		// m_effectNode is null when no shield is up, so late trigger events do nothing.
		if (this.m_effectNode)
		{
			Transform crashEffect = base.ShowEffect("E_Skill_01_Shield_Clash", Vector3.zero, Quaternion.identity, this.m_effectNode, -1f, false);
			base.StartCoroutine("checkRemoveCrashEffect", crashEffect);
			// The crash uses the transform of the shield's BoxCollider.
			base.CrashObstacleBase(obstacleBase, this.m_guardBarrier.GetComponent<BoxCollider>().transform);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectSkill.skill_mj_obs_dis));
		}
	}
}
