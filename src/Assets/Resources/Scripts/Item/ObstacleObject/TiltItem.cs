/*
 * Turns the player's touch on this item into the start of a tilt boat ride. It starts a white glow
 * fade-in whose callback, ProcessStartTilt3, centers the player, spawns and attaches the boat, and
 * fades back out.
 */
using UnityEngine;

public class TiltItem : MapObjectBase
{
	[SerializeField] private string m_TiltBoatPrefabName;

	#region Override functions

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

	#endregion

	protected override bool ProcessTriggerEnter(Collider kCollider)
	{
		base.ProcessTriggerEnter(kCollider);
		if (CheckCollisionFromPlayer(kCollider.tag))
		{
			// change line center
			ScreenManager.FadeIn(  ScreenManager.FADINGSTYLE.Glow
								 , Color.white
								 , ProcessStartTilt3
								 );
			
			// despawn tiltitem
			TiltItem[] items = Object.FindObjectsOfType<TiltItem>();
			// Every active TiltItem in the scene, this one included, is despawned right after the
			// fade starts, so none remains for the player to touch.
			for (int i = 0; i < items.Length; ++i)
			{
				items[i].DespawnMySelf(0.0f);
			}
		}

		return false;
	}

	void ProcessStartTilt3()
	{
		// Snaps the player one lane toward the center at once; for example, Right with -1 becomes
		// Center. A player already in Center is left where they are.
		if( PlayerController.RunCtrl.CurrentLane == eLineType.Right )
		{
			PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.SetToPos);
		}
		else if( PlayerController.RunCtrl.CurrentLane == eLineType.Left )
		{
			PlayerController.RunCtrl.ChangeLaneRelative(1, PlayerRunController.LaneChangeType.SetToPos);
		}
		
		Transform moveCenterBase = PlayerController.RunCtrl.Path.GetRunObject(eLineType.Center);
		Transform boatTr = ObjectPoolManager.SpawnObject(SpawnPoolType.IngameItemPool,
														m_TiltBoatPrefabName,
														moveCenterBase.position,
														moveCenterBase.rotation,
														null);
		if (null != boatTr)
		{
			TiltBoat tiltBoat = boatTr.GetComponent<TiltBoat>();
			if (null != tiltBoat)
			{
				tiltBoat.AttachPlayerAndGo();
			}
		}
		
		ScreenManager.FadeOut(  ScreenManager.FADINGSTYLE.Glow
							  , Color.white
							  );
	}
}
