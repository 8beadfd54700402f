/// <summary>
/// Ability level-up result: updated currency and the resulting ability effect.
/// </summary>
public class ResAbilityLevelUp : ResBase
{
    public LRCurrency currency;
    public LRUserEffect ability;
}
