/*
 * Combines layered speed modifiers into one run speed. Initialize creates one SPEEDINFO slot per
 * SpeedType value, each disabled by a speed of -1. SetSpeed and ClearSpeed give a slot a target
 * and a blend time. Each UpdateSpeed call walks the slots in enum order: an enabled slot blends
 * from speed_from toward its target, or, while clearing, toward the speed of the enabled slot
 * below it. The last enabled slot's speed is returned, so later enum entries override earlier
 * ones, with Run at the bottom.
 */
using UnityEngine;

public class PlayerSpeedController : MonoBehaviour 
{
	/// <summary>
	/// Indexed by (int)SpeedType, and null until Initialize runs.
	/// </summary>
	private SPEEDINFO[] speedStack = null;

	public SPEEDINFO[] SpeedStack
	{
		get
		{
			return speedStack;
		}
	}
	
	public void Initialize()
	{
		// The length equals the enum's member count, which relies on the SpeedType values running
		// 0 to n-1.
		speedStack = new SPEEDINFO[System.Enum.GetValues(typeof(SpeedType)).Length];
		for(int i = 0; i < speedStack.Length; i++)
		{
			speedStack[i] = new SPEEDINFO();
			speedStack[i].speed = -1.0f;
		}
			
	}
	
	public void Destroy()
	{
		
	}
	
	public void ClearSpeed(SpeedType type, float duration = 0.0f)
	{
		// Jump slots are never changed, either here or in SetSpeed.
		if(type == SpeedType.Jump) {
			return;
		}
		
		int index = (int)type;
		// The base Run slot cannot be cleared; the call logs an error and returns.
		if(index == (int)SpeedType.Run)
		{
			CommonDebugLog.LogError("Cannot clear base run speed");
			return;
		}
		
		// A slot that is already disabled is left alone.
		if(speedStack[index].speed <= 0.0f)
			return;
			
		if(index == (int)SpeedType.Jump)
			speedStack[index].seton = false;
	
		speedStack[index].seton = false;
		// The blend down starts from the speed the runner currently has.
		speedStack[index].speed_from = PlayerController.RunCtrl.Speed;
		
		// A zero duration becomes duration = elapsed = 1, so the next UpdateSpeed finishes at
		// once. For example, on that update elapsed is 1 + dt, which is at least 1, so the slot is
		// disabled and takes the lower slot's speed.
		if(duration == 0.0f) {
			speedStack[index].duration = 1.0f;
			speedStack[index].elapsed  = 1.0f;
		}else {
			speedStack[index].duration = duration;
			speedStack[index].elapsed  = 0.0f;
		}
	}
	
	public float GetSpeed(SpeedType type)
	{
		return speedStack[(int)type].speed;
	}
	
	/// <summary>
	/// Always returns true. A speed of zero or below leaves the slot disabled.
	/// </summary>
	public bool SetSpeed(SpeedType type, float speed, float duration = 0.0f)
	{
		if(type == SpeedType.Jump) {
			return true;
		}
	
		int index = (int)type;
		speedStack[index].seton = true;
		speedStack[index].speed = speed;
	//임시 : 스피드 변화시 시작값 다시 체크
		speedStack[index].speed_from = PlayerController.RunCtrl.Speed;
		
		if(duration == 0.0f) {
			speedStack[index].duration = 1.0f;
			speedStack[index].elapsed  = 1.0f;
		}else {
			speedStack[index].duration = duration;
			speedStack[index].elapsed  = 0.0f;
		}
	
		return true;
	}
	
	public void SetData(SpeedType type, float dur)
	{
		// Only stored here; UpdateSpeed does not read data.
		speedStack[(int)type].data = dur;
	}
	
	
	public float UpdateSpeed(float deltaTime)
	{
		float prevSpeed = 0.0f;

		for(int i = 0; i < speedStack.Length; i++)
		{
			if(speedStack[i].Enabled == false) {
				continue;
			}
			
			// A zero duration means the blend has finished, and the slot keeps its current speed.
			if(speedStack[i].duration == 0.0f) {
				prevSpeed = speedStack[i].speed_cur;
				continue;
			}
			
			speedStack[i].elapsed += deltaTime;
			
			if(speedStack[i].seton == true)
			{
				if(speedStack[i].elapsed >= speedStack[i].duration){
					speedStack[i].speed_cur = speedStack[i].speed;
					speedStack[i].duration = 0.0f;
					speedStack[i].elapsed  = 0.0f;
				}else {
					// For example, speed_from 5, target 8, duration 0.5 and elapsed 0.25 give 6.5.
					speedStack[i].speed_cur = Mathf.Lerp(speedStack[i].speed_from,
														 speedStack[i].speed,
														 speedStack[i].elapsed / speedStack[i].duration);
				}
			}else
			{
				// When the clear finishes, speed becomes 0, which disables the slot from the next
				// update on.
				if(speedStack[i].elapsed >= speedStack[i].duration)
				{
					speedStack[i].speed = 0.0f;
					speedStack[i].speed_cur = prevSpeed;
					speedStack[i].duration = 0.0f;
					speedStack[i].elapsed  = 0.0f;
				}
				else
				{
					speedStack[i].speed_cur = Mathf.Lerp(speedStack[i].speed_from,
														 prevSpeed,
														 speedStack[i].elapsed / speedStack[i].duration);
				}
			}
			
			// Each enabled slot overrides the slots before it.
			prevSpeed = speedStack[i].speed_cur;
		}
		
		// Returns 0 when no slot is enabled.
		return prevSpeed;
	}
	
	public enum SpeedType
	{
		Run,
		Other,
		FeverItem,
		FeverSkill,
		SpeedPadal,
		Dash,
		Jump,
		BigJump,
		PassDash,
		StartDash
	}
	
	public struct SPEEDINFO
	{
		public bool seton;//호출 방향이 증가 or 감소 인지 체크
		public float speed;
		public float speed_from;
		public float speed_cur;
		public float duration;
		public float elapsed;
		public float data;
		
		public bool Enabled
		{
			get
			{
				return speed > 0.0f;
			}
		}
	}
}
