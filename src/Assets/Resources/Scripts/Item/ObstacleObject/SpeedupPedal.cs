using System.Collections;

using UnityEngine;

/// <summary>
/// Speed pedal.
/// Changes the player's run speed and camera when stepped on.
/// </summary>
public class SpeedupPedal : MapObjectBase
{
	// Speed limit
	public float maxSpeed;
	
	// Speed decrease time
	public float decreaseTime;
	
	// Exit pedal triggered or not
	public bool exitSpeedPedal;
	
	// Camera type
	public CameraSelector.CAMERATYPE camType;
	
	// Character voice
	public SoundInfo characterSoundInfo;
	
	// Effect sound
	public SoundInfo effectSoundInfo;
	
	private Transform pedalEffect;
	private Transform cameraEffect;
	
	// Pedal type
	[SerializeField] private DASH_TYPE pedalType;

	public override void OnSpawnEnable()
	{
		exitSpeedPedal = false;
	}

	public void TurnOffEffect()
	{
		if( pedalEffect != null )
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, pedalEffect, 0.0f);
			pedalEffect = null;
		}
		
		if( cameraEffect != null )
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, cameraEffect, 0.0f);
			cameraEffect = null;
		}
	}

	private IEnumerator StartEffect(string fx, float delay)
	{
		yield return new WaitForSeconds(delay);

		if(null != pedalEffect) yield break;

		// Show pedal effect
		pedalEffect = PlayerController.Effect.PlayFX(fx, m_FXNodeKey, float.MaxValue);
	}

	protected Transform ShowEffect(string effectName, Vector3 position, Quaternion rotation, Transform parent, float despawnTime = -1f)
	{
		Transform tr = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effectName, position, rotation, parent);
		
		if (tr)
		{
			tr.localPosition = position;
			tr.localRotation = Quaternion.Euler(Vector3.zero);
			tr.localScale = Vector3.one;
			
			// Auto despawn this object in "despawnTime" seconds
			if (despawnTime > -1f) ObjectPoolManager.Despawn(tr, despawnTime);
		}
		
		return tr;
	}

	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		// Check whether collider tag is player.
		if( CheckCollisionFromPlayer(kCollider.tag) == true)
		{
			// Send event to CharacterManager
			EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, (int)VARIOUS_ACTION_TYPE.SPADDLE);
			if(exitSpeedPedal == true)
				return false;


			switch(pedalType)
			{
			case DASH_TYPE.FASTER:
				Transform pedalCamTr = CameraSelector.GetSpotNode(CameraSpotNode.NODETYPE.Front);
				
				// Show pedal camera effect
				if( cameraEffect == null )
				{
					cameraEffect = ShowEffect("E_Speed_Start", Vector3.zero, pedalCamTr.rotation, pedalCamTr, -1f);
				}
				// Show pedal effect
				if( m_SpawnEffectObjectName.Length > 0 )
				{
					if( pedalEffect == null )
					{
						pedalEffect = PlayerController.Effect.PlayFX(m_SpawnEffectObjectName, m_FXNodeKey, float.MaxValue);
					
					}
				}
				// If there is effect sound, play sound
				if( effectSoundInfo != null )
				{
					GameObjectSingleton<SoundManager>.Instance.Play(effectSoundInfo.itemName);
				}
				// If there is character sound, play sound
				if( characterSoundInfo != null )
				{
					InGameManager.PlayCharacterSound(characterSoundInfo.itemName, false);
				}
				break;
				
			case DASH_TYPE.SLOWER:
				Transform slowerCamTr = CameraSelector.GetSpotNode(CameraSpotNode.NODETYPE.Front);
				
				// Show pedal camera effect
				if( cameraEffect == null )
				{
					cameraEffect = ShowEffect("E_Slow_01", Vector3.zero, slowerCamTr.rotation, slowerCamTr, -1f);
				}
				// Show pedal effect
				if( m_SpawnEffectObjectName.Length > 0 )
				{
					if( pedalEffect == null )
					{
						pedalEffect = PlayerController.Effect.PlayFX(m_SpawnEffectObjectName, m_FXNodeKey, float.MaxValue);
					
					}
				}
				// If there is effect sound, play sound
				if( effectSoundInfo != null )
				{
					GameObjectSingleton<SoundManager>.Instance.Play(effectSoundInfo.itemName);
				}
				// If there is character sound, play sound
				if( characterSoundInfo != null )
				{
					InGameManager.PlayCharacterSound(characterSoundInfo.itemName, false);
				}
				break;
			}
			// Change run speed
			PlayerController.RunCtrl.Dash(this, true, pedalType);
			// Change camera.
			CameraSelector.SelectCamera(camType);

			return true;
		}

		return false;
	}

	protected override bool ProcessTriggerExit(Collider kCollider)
	{
		// Check whether collider tag is player.
		if( CheckCollisionFromPlayer(kCollider.tag) == true )
		{
			exitSpeedPedal = true;
			
			return true;
		}

		return false;
	}
	
	#region Override functions
	
	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}
	
	#endregion
}
