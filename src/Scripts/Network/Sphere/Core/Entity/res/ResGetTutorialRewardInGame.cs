/// <summary>
/// Tutorial reward response returning the updated server account object.
/// </summary>
public class ResGetTutorialRewardInGame : ResBase
{
    public LRServerAccount account;
}
