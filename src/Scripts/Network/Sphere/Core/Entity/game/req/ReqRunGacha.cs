/// <summary>
/// Gacha run request that adds only the gacha type to the base.
/// </summary>
public class ReqRunGacha : ReqBase
{
    public GachaType gachaType;
}
