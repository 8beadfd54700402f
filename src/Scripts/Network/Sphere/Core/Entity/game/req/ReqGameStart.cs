/// <summary>
/// Game start request carrying a game ID and a list of item IDs.
/// </summary>
public class ReqGameStart : ReqBase
{
    public int gameId;

    public System.Collections.Generic.List<int> itemIds;
}
