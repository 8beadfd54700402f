/*
 * Starts a tilt-style big jump when the player enters. It plays the pedal effect and sound, copies
 * this pedal's jump settings into a CharacterManagerValue, and passes them to BigJump with the
 * BigJumpTilt camera.
 */
using UnityEngine;

public class TiltFinishBigJumpPedal : BigJumpPedal
{
	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		if (CheckCollisionFromPlayer(kCollider.tag))
		{	
			// Show effect
			if(m_SpawnEffectObjectName.Length > 0)
			{
				this.pedalEffect = PlayerController.Effect.PlayFX(m_SpawnEffectObjectName, m_FXNodeKey, float.MaxValue);
			}

			// Play effect sound
			if (!string.Equals(effectSoundInfo.itemName,"NONE"))
			{
				GameObjectSingleton<SoundManager>.Instance.Play(effectSoundInfo.itemName);
			}

			CharacterManagerValue inCharValue = new CharacterManagerValue();
			inCharValue.jumpUpRunSpeed = this.upRunSpeed; 
			inCharValue.jumpUpDistance = this.upDistance;
			inCharValue.jumpStayRunSpeed = this.stayRunSpeed;
			inCharValue.jumpStayDistance = this.stayDistance;
			inCharValue.jumpDownRunSpeed = this.downRunSpeed;
			inCharValue.jumpDownDistance = this.downDistance;
			inCharValue.jumpHeight = this.height;
			inCharValue.jumpSkipSpeed = this.jumpSkipSpeed;
			inCharValue.jumpSkipDamping = this.jumpSkipDamping;

			PlayerController.JumpCtrl.BigJump(eBigJumpType.eBigJumpTilt
											  , inCharValue
											  , CameraSelector.CAMERATYPE.BigJumpTilt
											  , false);
			return true;
		}
		
		return false;
	}
}
