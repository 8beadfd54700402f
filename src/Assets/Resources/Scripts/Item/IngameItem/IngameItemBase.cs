/*
 * Handles pickups that grant an effect when the player's collector touches them or when
 * ProcessMagnet is called, both ending in ProcessItem. ProcessItem guards on game over and
 * eatCoinEnable, and hands the item to InGameManager during a relay or character change. Otherwise
 * it maps m_GameItemType to a skill event through GetItemSkillEventType, plays sounds and healing
 * effects, raises AddItemGet and despawns the object.
 */
#define COMMON_DEBUG_LOG
using UnityEngine;

/// <summary>
/// Item class for all ingame items.
/// </summary>
public class IngameItemBase : MapObjectBase
{
	// Effect sound item
	[SerializeField] protected eSoundEffectItem m_EffectItem; // if want noSound type Need to create new eSoundEffectItem
	// Game item type
	[SerializeField] protected InGameItemType m_GameItemType = InGameItemType.None;
	
	[SerializeField] private float m_itemValue = 5; // item 먹었을 때의 효과수치.
	
	#region Override functions
	
	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}
	
	#endregion
	
	public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();
	}
	
	/// <summary>
	/// A healing item with m_itemValue 0 and a parent controller raises HealingItemSpawn with false
	/// and that parent's world position, before the base despawn logic runs.
	/// </summary>
	public override void OnDespawnEnable()
	{
		if (m_GameItemType == InGameItemType.HealingItem && this.m_itemValue == 0 && this.m_ParentController != null)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.HealingItemSpawn, (EventParam)false, (EventParam)m_ParentController.worldPosition);
		}
		
		base.OnDespawnEnable();
	}
	
	/// <summary>
	/// Types mapped here to None, and any type not listed, make ProcessItem skip both the skill
	/// event and the character pickup voice. SallyItem, for example, gives None and is paid out
	/// through CatchBonus instead.
	/// </summary>
	public static SkillEventManager.SkillEventType GetItemSkillEventType(InGameItemType ingameItemType)
	{
		switch (ingameItemType)
		{			
		case InGameItemType.MagnetItem:
			return SkillEventManager.SkillEventType.InGameMagnet;			
		case InGameItemType.DoubleCoinItem:
			return SkillEventManager.SkillEventType.InGameDoubleCherry;
		case InGameItemType.ShieldItem:
			return SkillEventManager.SkillEventType.InGameShield;
		case InGameItemType.Minigame_Giant:
			return SkillEventManager.SkillEventType.None;
		case InGameItemType.FeverItem:
			return SkillEventManager.SkillEventType.InGameFeverRun;
		case InGameItemType.GiantItem:
			return SkillEventManager.SkillEventType.InGameGiant;
		case InGameItemType.HealingItem:
			return SkillEventManager.SkillEventType.InGameHealing;
		case InGameItemType.SallyItem:
			return SkillEventManager.SkillEventType.None;
		case InGameItemType.BlueCakeItem:
			return SkillEventManager.SkillEventType.InGameBlueBerry;
		case InGameItemType.BombItem:
			return SkillEventManager.SkillEventType.InGameDestroy;
		case InGameItemType.SkillReady:
			return SkillEventManager.SkillEventType.InGameReady;
		case InGameItemType.TimeReduce:
			return SkillEventManager.SkillEventType.None;
		}

		return SkillEventManager.SkillEventType.None;
	}
	
	/// <summary>
	/// During game over or a relay or character change, this returns true early, so neither the
	/// base handling nor collection runs.
	/// </summary>
	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		if (InGameManager.IsGameOver)
		{
			return true;
		}

		if ( InGameParameters.relayAndCharacterChangingState )
		{
			return true;
		}

		// Check whether collider tag is collector.
		base.ProcessTriggerEnter(kCollider);
		
		if(kCollider.CompareTag(m_CollectorName)
		   && InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill) == false	/// 자석 스킬 중에는 먹지 않는다.
		   )
		{
			ProcessItem();
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Physical collisions return true and do nothing else.
	/// </summary>
	protected override bool ProcessCollisionEnter(Collision kCollision)
	{
		return true;
	}
	
	public void ProcessItem()
	{
		if (true == InGameManager.IsGameOver)
		{
			return;
		}
		
		// Can't play sound.
		if( eatCoinEnable == false )
			return;
		
		eatCoinEnable = false;

		// relay, character change
		if (InGameParameters.relayAndCharacterChangingState)
		{
			InGameManager.AddRelayItem(m_GameItemType, this.m_itemValue, m_EffectItem);
			eatCoinEnable = true;
			return;
		}

		SkillEventManager.SkillEventType skillEventType = GetItemSkillEventType(m_GameItemType);
		if (SkillEventManager.SkillEventType.None != skillEventType)
		{
			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(skillEventType, (EventParam)m_itemValue);
		}
		
		// Play sound.
		if(m_EffectItem != eSoundEffectItem.NONE)
		{
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_EffectItem));
		}
		
		// The character pickup voice plays only for items that raised a skill event.
		if (skillEventType != SkillEventManager.SkillEventType.None)
		{
			string id = ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.game_c_get_item);
			InGameManager.PlayCharacterSound(id, true);
		}
		
		// Healing items choose the big or small life effect by their sound setting and spawn it
		// under the player's D_Bottom node; any other sound gives no effect.
		if (m_GameItemType == InGameItemType.HealingItem)
		{
			if (m_EffectItem == eSoundEffectItem.game_item_hp_big)
			{
				Transform effectTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom);
				Transform FXTr = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Big", Vector3.zero, Quaternion.identity, effectTr);
				if (FXTr)
				{
					ObjectPoolManager.PlayParticle(FXTr, 0);
				}
			}
			else if(m_EffectItem == eSoundEffectItem.game_item_hp_small)
			{
				Transform effectTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom);
				Transform FXTr = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Small", Vector3.zero, Quaternion.identity, effectTr);
				if (FXTr)
				{
					ObjectPoolManager.PlayParticle(FXTr, 0);
				}
			}
		}

		if (m_GameItemType == InGameItemType.EventItem)
		{
			CommonDebugLog.Log("EVENT ITEM CATCH!!!! " + this.m_itemValue.ToString());
		}

		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddItemGet, (EventParam)(int)m_GameItemType, (EventParam)this.m_itemValue);

		// The bonus amount is m_itemValue cast to int, so 5.7 becomes 5.
		if(m_GameItemType == InGameItemType.SallyItem)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchBonus,(EventParam)((int)this.m_itemValue));
		}
		DespawnMySelf(0.0f);
	}

	public override void ProcessMagnet()
	{
		ProcessItem();
	}
}
