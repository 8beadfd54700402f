/// <summary>
/// Request body for an ability level-up, paid with game money by default.
/// </summary>
public class ReqAbilityLevelUp : RubyRequestBean
{
    public int itemId = 200004;

    public PayType payType = PayType.GAME_MONEY;
}
