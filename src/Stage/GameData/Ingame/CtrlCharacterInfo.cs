using UnityEngine;

/// <summary>
/// 화물죽기 처리 정보
/// </summary>
[System.Serializable]
public class DieInfo
{
	public SoundInfo clashSound;		//화물 충돌이 파괴되는 사운드
	public string obstacleAnim;			//화물 충돌 애니메이션
	public System.Collections.Generic.List<ObstacleAnimSoundData> obstacleSounds; //화물 경돌 애니메이션 순단으로 들을 사운드

	public DieType charDieType;			//죽기 타입
	public bool specialBlend;			//죽기 사운드를 블렌딩 할 것인지
	public float dieBlendValue;			//죽기 사운드를 블렌딩 할 시기
	public SoundInfo charSound;			//죽기를 할 때 나야 되는 사운드
	public bool isFlyDie;				//날아가며 죽는지
	public DieType charDieType2;		//두번째 죽기 타입
	public SoundInfo charSound2;		//두번째 죽기 사운드
	public bool isReturnIdle = true;	//파이어 맨이 idle 모션을 해야 되는 지
}
