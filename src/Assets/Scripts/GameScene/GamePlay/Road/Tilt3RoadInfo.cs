/*
 * Third tilt style, sent as style 2: on start it sets the tilt parameters, using a road speed
 * derived from chunk size and tilt time, then enters the tilt, and at the road's end it asks to
 * exit.
 */
using UnityEngine;


public class Tilt3RoadInfo : TiltRoadInfo
{
	[SerializeField]
	protected float	m_TiltTime = 10.0f;

	/// <summary>
	/// Does not call the base OnStartRoad, so TiltRoadInfo's swipe lock and style-0 parameters are
	/// not applied here.
	/// </summary>
	public override void OnStartRoad()
	{
		if(PlayerController.JumpCtrl.IsOnGround == false)
			PlayerController.RunCtrl.Slide();

		// A time of zero or less falls back to 10, so the division below never divides by zero;
		// with the default chunk of 200 and a time of 10, the speed is 20.
		if(m_TiltTime <= 0.0f)
			m_TiltTime = 10.0f;

		m_TiltRoadSpeed = m_MapChunkSize / m_TiltTime;

		EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerTilt,
			(EventParam)2,
			(EventParam)1,	// EventType.SetParam
			(EventParam)(string)null,
			(EventParam)m_TiltMaxDist,
			(EventParam)m_TiltRoadSpeed,
			(EventParam)m_TiltVelocity,
			(EventParam)m_StopThreshold,
			(EventParam)m_Dampping,
			(EventParam)m_MaxRotation);
		// Sent after SetParam so the tilt starts with the new values.
		EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerTilt,
			(EventParam)2,
			(EventParam)0);
		EventManager.InvokeEvent( EventManager.EVENTTYPE.CancelCharSkill, null );
	}

	public override bool OnReachEnd()
	{
		base.OnReachEnd();

		EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerTilt,
			(EventParam)2,
			(EventParam)2 ); // ExitRequest

		return true;
	}

	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		base.Deserialize(reader);

		m_TiltTime = reader.GetFloat("TiltTime");
	}

	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);

		writer.AddFloat("TiltTime", m_TiltTime);
	}
}
