/// <summary>
/// Lobby state response bundling party state, counts and currency objects.
/// </summary>
public class ResGetLobbyState : ResBase
{
    public LRPartyState state;
    public LRCount count;
    public LRCurrency currency;
}
