/*
 * Starts a boss stage road. At once it stops energy loss and distance gain; it then waits
 * fStartBossStageDelay seconds, raises GameBoss and clears any energy warning. The two timing
 * values are saved and loaded under the keys StageDelay and WarnDuration.
 */
using UnityEngine;
using System.Collections;


public class BossStageRoadPatternInfo : RoadPatternInfo
{
	
	#region Public variables
	
	public float fStartBossStageDelay		= 2f;
	public float fWarningDuration			= 3f;
	#endregion
	
	
	#region Private variables
	
	private bool firstRoad;
	
	#endregion
	
	
	#region Public Functions
	
	// 시작
	public override void StartRoadPatternInfo(bool firstRoad)
	{
		this.firstRoad = firstRoad;
		
		// Started by name, so the string must match OnStartBossStage.
		StartCoroutine("OnStartBossStage");
	}
	
	#endregion
	
	
	#region IEnumerator functions
	
	private IEnumerator OnStartBossStage()
	{	
		// 에너지 감소/유지거리 증가 스킵
		InGameParameters.SkipEnergyReduce = true;
		InGameParameters.SkipDistanceAdded = true;
		
		// 보스 스테이지 대기
		yield return new WaitForSeconds(fStartBossStageDelay);
		
		// BOSS_APPEAR_WARNING 이펙트 발생
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GameBoss, new EventParam[]{!firstRoad});

		if (InGameParameters.EnergyWarning)
		{
			InGameParameters.EnergyWarning = false;
		}
	}
	
	#endregion
	
	
	protected override void Deserialize (SimpleTreeFileReader reader)
	{
		base.Deserialize (reader);
		
		fStartBossStageDelay	= reader.GetFloat("StageDelay");
		fWarningDuration		= reader.GetFloat("WarnDuration");
	}
	
	protected override void Serialize (SimpleTreeFileWriter writer)
	{
		base.Serialize (writer);

		writer.AddFloat("StageDelay", fStartBossStageDelay);
		writer.AddFloat("WarnDuration", fWarningDuration);
	}
}
