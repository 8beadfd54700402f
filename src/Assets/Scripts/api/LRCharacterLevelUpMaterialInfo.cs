// A material and the amount a level-up needs.
public class LRCharacterLevelUpMaterialInfo
{
	public int itemId;
	public int maxAmount;
}
