/// <summary>
/// Material sale request giving the item ID and the amount to sell.
/// </summary>
public class ReqSellMaterials : ReqBase
{
    public int itemId;
    public int amount;
}
