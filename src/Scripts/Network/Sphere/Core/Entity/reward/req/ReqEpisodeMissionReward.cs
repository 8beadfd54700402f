public class ReqEpisodeMissionReward : ReqBase
{
	public int themeId;
	public int missionId;
}
