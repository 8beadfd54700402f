public class ResEpisodeMissionReward : ResBase
{
	public LRCurrency currency;
	public LRExp exp;
	public LRTheme theme;
}
