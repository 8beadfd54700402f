/*
 * A pooled collectible that spins its visible mesh each frame and is collected by trigger contact,
 * magnet or direct call. Collecting plays a sound, raises CatchCoin and UpdateCoinCount events,
 * then despawns the coin. ProcessGetCoin clears eatCoinEnable on first success, so later calls
 * return false until that flag is set true again. Mesh slot 0 is the normal look and slot 1 the
 * double look; the double flag picks the sound and, for cherries, doubles the count. Spawning
 * restores the normal look and announces the coin, and despawn or disable releases any held change
 * effect and announces removal.
 */
using UnityEngine;
using System.Collections;
using System;

public class Coin : MapObjectBase
{
	/// <summary>
	/// Indexes into m_CoinMeshs: slot 0 is the normal mesh, slot 1 the double mesh; MaxNum is the
	/// slot count.
	/// </summary>
	private enum CoinMeshType
	{
		Normal = 0,
		Double,
		MaxNum
	}

	public enum CoinState {
		Cherry = 0,
		BlueBerry,
		Melon,
		GoldCoin,
		GoldBullion,
		RainBowCoin
	}

	/// <summary>
	/// GoldCoin, GoldBullion and RainBowCoin play eatSound when collected; the other types use the
	/// mesh entry's sound, and only Cherry can count double.
	/// </summary>
	[SerializeField] public CoinState coinState = CoinState.Cherry;
	[SerializeField] public Transform ChangeBlueberryParentTr = null;
	/// <summary>
	/// Holds the effect spawned by ChangeBlueBerryEffect or ChangeCoinEffect so removeEffect,
	/// OnDespawnEnable or OnDisable can return it to the FX pool.
	/// </summary>
	private Transform m_changeBlueberryEffect = null;
	[SerializeField] public SoundInfo eatSound = null;
	[SerializeField] public int coinCount = 1;
	/// <summary>
	/// Ordered by CoinMeshType; a single entry means no double variant, which Update,
	/// ProcessGetCoin and EnableDoubleCoin check before touching slot 1.
	/// </summary>
	[SerializeField] private CoinControlInfo[] m_CoinMeshs;
	private bool m_DoubleCoinState = false;
	private eSoundEffectItem curSoundEffectItem;

	/// <summary>
	/// Setting this directly changes sound, cherry doubling and which mesh spins, but not which
	/// mesh is shown; EnableDoubleCoin does both.
	/// </summary>
	public bool doubleCoinState
	{
		get
		{
			return this.m_DoubleCoinState;
		}
		set
		{
			this.m_DoubleCoinState = value;
		}
	}

	[SerializeField] private static float m_RotateSpeed = 180.0f;

	[Serializable]
	private class CoinControlInfo
	{
		public GameObject m_CoinGameObject = null;
		public Transform m_CoinTransform = null;
		public GameObject m_CoinParticleSys = null;
		public eSoundEffectItem m_SoundEffect = eSoundEffectItem.game_item_cherry_1;

		/// <summary>
		/// Shows or hides the mesh and its particles together, skipping any null reference.
		/// </summary>
		public void Enable(bool bEnable)
		{
			if (this.m_CoinGameObject)
			{
				this.m_CoinGameObject.SetActive(bEnable);
			}
			if (this.m_CoinParticleSys)
			{
				this.m_CoinParticleSys.SetActive(bEnable);
			}
		}
	}

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.CoinPool;
	}
	
	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		base.ProcessTriggerEnter(kCollider);
		
		// Touch collection is skipped while the magnet skill is active; a collector contact still
		// returns true even when the coin was already eaten.
		if(kCollider.CompareTag(m_CollectorName) && InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill) == false)
		{
			bool bProcessGetCoin = this.ProcessGetCoin();
			if(bProcessGetCoin == true)
			{
				this.DespawnMySelf(0.0f);
			}
			return true;
		}	
		return false;
	}

	/// <summary>
	/// Physical collisions count as handled and do nothing.
	/// </summary>
	protected override bool ProcessCollisionEnter(Collision kCollision)
	{
		return true;
	}
	
	public void ProcessGetCoinAndDespawn()
	{
		bool bProcessGetCoin = this.ProcessGetCoin();
		if(bProcessGetCoin == true)
		{
			this.DespawnMySelf(0.0f);
		}
	}
	
	/// <summary>
	/// Clearing eatCoinEnable before any sound or event means a second trigger, magnet pass or
	/// direct call cannot count the same coin twice.
	/// </summary>
	public bool ProcessGetCoin()
	{
		int iCoinCount = 1;
		if(eatCoinEnable == false)
		{
			return false;
		}
		eatCoinEnable = false;

		switch(this.coinState)
		{
		case CoinState.GoldCoin:
		case CoinState.GoldBullion:
		case CoinState.RainBowCoin:
			// Gold types play eatSound only when one is assigned with a category other than NONE;
			// the count stays 1.
			if (this.eatSound != null && this.eatSound.category != eSoundCategory.NONE)
			{
				GameObjectSingleton<SoundManager>.Instance.PlayPitch(this.eatSound.itemName);
			}
			break;
		default:
			{
				if (m_CoinMeshs.Length > 1)
				{
					// The double mesh's sound is switched by EnableDoubleCoin between
					// game_item_cherry_3 (on) and game_item_cherry_1 (off).
					curSoundEffectItem = m_DoubleCoinState ? m_CoinMeshs[(int)CoinMeshType.Double].m_SoundEffect : m_CoinMeshs[(int)CoinMeshType.Normal].m_SoundEffect;
				}
				else
				{
					curSoundEffectItem = m_CoinMeshs[(int)CoinMeshType.Normal].m_SoundEffect;
				}

				// Only cherries double: a double cherry sends count 2, a double blueberry still
				// sends 1.
				if (coinState == CoinState.Cherry && m_DoubleCoinState)
				{
					iCoinCount *= 2;
				}
				GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(curSoundEffectItem));
				break;
			}
		}

		// Payload order: coin type as int, count, then true.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCoin, new EventParam[]{
			(int)this.coinState, 
			iCoinCount,
			true
		});

		EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount, new EventParam[]{});
		return true;
	}
	
	
	/// <summary>
	/// Mesh picked on the latest Update, kept only for rotation.
	/// </summary>
	private CoinControlInfo enabledCoin = null;
	
	// Update is called once per frame
	public override void Update() {
		base.Update();
		// Static, so clearing it stops the spin of every coin at once while base.Update still
		// runs.
		if(enableUpdateCoin == false)
		{
			return;
		}

		if (m_CoinMeshs.Length > 1)
		{
			this.enabledCoin = this.m_DoubleCoinState ? 
				this.m_CoinMeshs[(int)CoinMeshType.Double] : 
					this.m_CoinMeshs[(int)CoinMeshType.Normal];
		}
		else
		{
			this.enabledCoin = this.m_CoinMeshs[(int)CoinMeshType.Normal];
		}
		
		// 회전
		if (this.enabledCoin != null)
		{
			// Turns about local up at 180 degrees per second; a 1/60 s frame turns it 3 degrees.
			this.enabledCoin.m_CoinTransform.Rotate(Vector3.up ,m_RotateSpeed * Time.deltaTime);
		}
	}
	
	public void EnableDoubleCoin(bool bEnable)
	{
		// Coins with fewer than two mesh entries ignore the request, so their double flag never
		// changes here.
		if(m_CoinMeshs.Length <= (int)CoinMeshType.Double)
		{
			return;
		}

		m_DoubleCoinState = bEnable;

		if (this.m_DoubleCoinState)
		{
			if (this.m_CoinMeshs[(int)CoinMeshType.Normal] != null)
			{
				this.m_CoinMeshs[(int)CoinMeshType.Normal].Enable(false);
			}
			if (this.m_CoinMeshs[(int)CoinMeshType.Double] != null)
			{
				this.m_CoinMeshs[(int)CoinMeshType.Double].Enable(true);
				this.m_CoinMeshs[(int)CoinMeshType.Double].m_SoundEffect = eSoundEffectItem.game_item_cherry_3;
			}
		}
		else
		{
			if (this.m_CoinMeshs[(int)CoinMeshType.Normal] != null)
			{
				this.m_CoinMeshs[(int)CoinMeshType.Normal].Enable(true);
				m_CoinMeshs[(int)CoinMeshType.Double].m_SoundEffect = eSoundEffectItem.game_item_cherry_1;
			}
			if (this.m_CoinMeshs[(int)CoinMeshType.Double] != null)
			{
				this.m_CoinMeshs[(int)CoinMeshType.Double].Enable(false);
			}
		}
	}

	/// <summary>
	/// Slot 0 is always reset; slot 1 only when present.
	/// </summary>
	public void resetRotationDegree()
	{
		m_CoinMeshs[(int)CoinMeshType.Normal].m_CoinTransform.localRotation = Quaternion.identity;
		if(m_CoinMeshs.Length > 1)
		{
			m_CoinMeshs[(int)CoinMeshType.Double].m_CoinTransform.localRotation = Quaternion.identity;
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Each enable restarts the spin from zero rotation.
		resetRotationDegree();
	}

	public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();
		// A pooled coin may come back doubled, so every spawn returns it to the normal look.
		EnableDoubleCoin(false);
		
		// Payload is this coin and true; OnDespawnEnable sends the same event with false.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CoinSpawnState, new EventParam[]{
            new EventParam(this),
            true
        });
	}
	
	public override void OnDespawnEnable()
	{
		base.OnDespawnEnable();
		if(m_changeBlueberryEffect)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, m_changeBlueberryEffect, 0f);
			m_changeBlueberryEffect = null;
			// Stopping by name matches the by-name StartCoroutine calls, so the pending timer is
			// cancelled.
			this.StopCoroutine("removeEffect");
		}
		
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CoinSpawnState, new EventParam[]{
			new EventParam(this),
			false
		});
	}

	private void OnDisable()
	{
		if(m_changeBlueberryEffect)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, m_changeBlueberryEffect, 0f);
			m_changeBlueberryEffect = null;
			this.StopCoroutine("removeEffect");
		}
		// Also zeroes the inherited m_Velocity.
		m_Velocity = 0.0f;
	}
	
	/// <summary>
	/// The effect here is not stored in m_changeBlueberryEffect; the pool takes it back after 0.4
	/// s, and unlike the other change methods ChangeBlueberryParentTr is used without a null check.
	/// </summary>
	public void ChangeDoubleCherry(string changeEffectName)
	{
		EnableDoubleCoin(true);

		GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.skill_common_change_cherry));

		Transform newFXObject = ObjectPoolManager.SpawnObject (SpawnPoolType.FXPool, changeEffectName, Vector3.zero, this.ChangeBlueberryParentTr.rotation, this.ChangeBlueberryParentTr);
		if(newFXObject)
		{
			newFXObject.localPosition = Vector3.zero;
			newFXObject.localScale = Vector3.one;
			ObjectPoolManager.Despawn (SpawnPoolType.FXPool, newFXObject, 0.4f);
		}
	}

	public void ChangeBlueBerryEffect(string changeEffectName)
	{
		if(ChangeBlueberryParentTr)
		{
			GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.skill_common_change_cherry));

			m_changeBlueberryEffect = ObjectPoolManager.SpawnObject (SpawnPoolType.FXPool, changeEffectName, Vector3.zero, Quaternion.identity, ChangeBlueberryParentTr);
			m_changeBlueberryEffect.localPosition = Vector3.zero;
			m_changeBlueberryEffect.localScale = Vector3.one;

			// removeEffect returns the held effect to the pool after 1.5 s.
			this.StartCoroutine("removeEffect");
		}
	}

	/// <summary>
	/// Same as ChangeBlueBerryEffect but without the change sound.
	/// </summary>
	public void ChangeCoinEffect(string changeEffectName)
	{
		if(ChangeBlueberryParentTr)
		{
			m_changeBlueberryEffect = ObjectPoolManager.SpawnObject (SpawnPoolType.FXPool, changeEffectName, Vector3.zero, Quaternion.identity, ChangeBlueberryParentTr);
			m_changeBlueberryEffect.localPosition = Vector3.zero;
			m_changeBlueberryEffect.localScale = Vector3.one;
			
			this.StartCoroutine("removeEffect");
		}
	}
	
	private IEnumerator removeEffect()
	{
		yield return new WaitForSeconds(1.5f);
		// The check covers the effect already being released by despawn or disable during the
		// wait.
		if(m_changeBlueberryEffect)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, m_changeBlueberryEffect, 0f);
			m_changeBlueberryEffect = null;
		}
	}

	/// <summary>
	/// Shared by all coins; read in Update.
	/// </summary>
	public static bool enableUpdateCoin = true;
	
	/// <summary>
	/// Same collect-then-despawn path as ProcessGetCoinAndDespawn; despawns only when this call is
	/// the first successful collection.
	/// </summary>
	public override void ProcessMagnet()
	{
		bool bProcessGetCoin = this.ProcessGetCoin();
		if(bProcessGetCoin == true)
		{
			this.DespawnMySelf(0.0f);
		}
	}
}
