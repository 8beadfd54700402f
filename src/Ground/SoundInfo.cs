/*
 * Serializable sound data: SoundInfo names a sound by category, index and name ("NONE" by
 * default), and ObstacleAnimSoundData pairs one with a time.
 */
using UnityEngine;


//-----------------------------------------------------------
// 화물 충돌시 사운드
//-----------------------------------------------------------
[System.Serializable]
public class SoundInfo
{
	public eSoundCategory category;
	public int itemIndex;
	public string itemName = "NONE";
}

[System.Serializable]
public class ObstacleAnimSoundData
{
	public SoundInfo sound;
	public float time;
}
