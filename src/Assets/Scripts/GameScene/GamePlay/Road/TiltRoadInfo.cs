/*
 * A road piece that tilts the player: on start it locks swipes, cancels any character skill,
 * forces a slide when the player is airborne, and sends style-0 tilt parameters in a PlayerTilt
 * event. TiltRoadTrigger sits on colliders along the road; when the player touches one, it sends
 * the enter or exit-request event for the same style. The tilt values are read and written under
 * fixed keys, so Serialize and Deserialize must keep the same key names.
 */
using UnityEngine;


public class TiltRoadInfo : RoadInfo
{
	[SerializeField]
	protected float m_MaxRotation = 0.0f;
	[SerializeField]
	protected float m_TiltMaxDist = 1.5f;
	[SerializeField]
	protected float m_TiltRoadSpeed = 16.5f;
	[SerializeField]
	protected float m_TiltVelocity = 13.5f;
	[SerializeField]
	protected float m_StopThreshold = 0.1f;
	[SerializeField]
	protected float m_Dampping = 1.0f;

	/// <summary>
	/// Length of the map chunk, which GetMapChunkHeight also reports as the height; Tilt3RoadInfo
	/// divides it by its tilt time.
	/// </summary>
	[SerializeField]
	protected float m_MapChunkSize = 200.0f;

	public override void OnStartRoad()
	{
		base.OnStartRoad();

		PlayerController.Input.LockSwipe = true;
		EventManager.InvokeEvent( EventManager.EVENTTYPE.CancelCharSkill, null );

		if(PlayerController.JumpCtrl.IsOnGround == false)
			PlayerController.RunCtrl.Slide();

		// The arguments are tilt style, event type SetParam, a null string, then max distance,
		// road speed, velocity, stop threshold, damping and max rotation, in that order.
		EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerTilt,
			(EventParam)0,
			(EventParam)1,	// EventType.SetParam
			(EventParam)(string)null,
			(EventParam)m_TiltMaxDist,
			(EventParam)m_TiltRoadSpeed,
			(EventParam)m_TiltVelocity,
			(EventParam)m_StopThreshold,
			(EventParam)m_Dampping,
			(EventParam)m_MaxRotation);
	}

	public override float GetMapChunkHeight()
	{
		return m_MapChunkSize;
	}

	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		base.Deserialize(reader);

		m_TiltMaxDist = reader.GetFloat("maxdist");
		m_TiltVelocity = reader.GetFloat("velocity");
		m_TiltRoadSpeed = reader.GetFloat("roadspeed");
		m_StopThreshold = reader.GetFloat("stopthreshold");
		m_Dampping = reader.GetFloat("damping");
		m_MaxRotation = reader.GetFloat("maxrotation");
		m_MapChunkSize = reader.GetFloat("chunksize");
	}

	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);

		writer.AddFloat("maxdist", m_TiltMaxDist);
		writer.AddFloat("velocity", m_TiltVelocity);
		writer.AddFloat("roadspeed", m_TiltRoadSpeed);
		writer.AddFloat("stopthreshold", m_StopThreshold);
		writer.AddFloat("damping", m_Dampping);
		writer.AddFloat("maxrotation", m_MaxRotation);
		writer.AddFloat("chunksize", m_MapChunkSize);
	}
}

public class TiltRoadTrigger : MonoBehaviour
{
	public enum TiltRoadType
	{
		TiltRoadEnter,
		TiltRoadExit,
		TiltRoadCamChange = 7
	}

	public enum EventType
	{
		Enter = 0,
		SetParam,
		ExitRequest,
		Tilt3Start,
		Exit
	}
	public enum TiltStyle
	{
		Type1 = 0,
		Type2 = 1,
		Type3 = 2
	}

	[SerializeField]
	TiltRoadType m_TiltRoadType;

	void OnTriggerEnter(Collider kCollider)
	{
		// Only the player's collider triggers anything.
		if(kCollider.CompareTag(TagsManager.PlayerTag))
		{
			switch(m_TiltRoadType)
			{
			case TiltRoadType.TiltRoadEnter: OnEnterTiltRoad();
				break;
			case TiltRoadType.TiltRoadExit:
					// Leaving the tilt road turns energy drain back on, and the energy warning is
					// raised once if energy has already fallen below the warning value.
					InGameParameters.SkipEnergyReduce = false;

					if(InGameParameters.EnergyWarning == false && InGameParameters.CurrentEnergy < InGameParameters.GetReduceWarningValue())
					{
						InGameParameters.EnergyWarning = true;
					}
					PlayerController.Effect.checkAndAttachSweatEffect();
					OnExitTiltRoad();
				break;
			case TiltRoadType.TiltRoadCamChange: OnTiltRoadCamChange();
				break;
			}
		}
	}

	void OnEnterTiltRoad()
	{
		// Style 0 with event type Enter.
		EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerTilt,
			(EventParam)0,
			(EventParam)0); // Enter
	}

	void OnExitTiltRoad()
	{
		EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerTilt,
			(EventParam)0,
			(EventParam)2); // ExitRequest

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_outslide));
	}

	void OnTiltRoadCamChange()
	{
	}
}
