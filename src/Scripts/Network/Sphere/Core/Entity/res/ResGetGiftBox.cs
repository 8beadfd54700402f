/// <summary>
/// Gift box response with the server account and the reward.
/// </summary>
public class ResGetGiftBox : ResBase
{
    public LRServerAccount account;

    public LRReward reward;
}
