/*
 * Abstract component base for a play mode. Each mode reports its Mode, opens with OpenFlags and
 * optional open and close callbacks, and can be closed, stopped and resumed.
 */
using System;
using UnityEngine;

public abstract class PlayMode : MonoBehaviour
{
	public enum Mode
	{
		Main	= 0,
		Boss	= 101,
	}

	/// <summary>
	/// Bit flags, so both options combine as SPAWN_BOSSROAD | RETURN_TO_CURRENT, which has the
	/// value 3.
	/// </summary>
	[Flags]
	public enum OpenFlags
	{
		None				= 0,
		SPAWN_BOSSROAD		= 1 << 0,
		RETURN_TO_CURRENT	= 1 << 1,
 	}

	public abstract Mode playMode { get; }

	public abstract void OpenMode( OpenFlags flags, Action<PlayMode> pfnOpenCompleted = null, Action<PlayMode> pfnCloseCompleted = null );
	public abstract void CloseMode();

	public abstract void StopMode();
	public abstract void ResumeMode();
	
	protected virtual void Start() { }
	protected virtual void Update() { }
}
