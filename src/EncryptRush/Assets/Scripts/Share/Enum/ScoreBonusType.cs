/// <summary>
/// Nine score bonus sources numbered 0 to 8; DistancePoint is the default.
/// </summary>
public enum ScoreBonusType
{
    DistancePoint,
	Cherry,
    BlueBerry,
    BlueBerryCake,
    NpcScore,
    ObstacleDestroy,
	ItemaAcquisition,
	ComboScore,
	BossScore,	//보스 격파점수
}
