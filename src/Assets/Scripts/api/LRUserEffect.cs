// An account upgrade (score/cherry/hp bonus): level from the server, texts from user_effect_info.
public class LRUserEffect
{
	public int itemId;
	public int level;
	public int maxLevel;

	public string name;
	public string desc;
	public string valueDesc;
	public float descValue;
	public int updatePrice;
}
