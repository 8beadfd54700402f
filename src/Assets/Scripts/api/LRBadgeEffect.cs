// One effect of a badge.
public class LRBadgeEffect
{
	public LRBadgeEffectType effectType;
	public int value;
	public string desc;
}
