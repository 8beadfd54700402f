/// <summary>
/// Lobby state request that adds no fields to those inherited from ReqBase.
/// </summary>
public class ReqGetLobbyState : ReqBase
{
}
