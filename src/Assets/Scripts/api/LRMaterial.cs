using System.Collections.Generic;

// A treasure/material: amount from the server, the rest from material_info.
public class LRMaterial
{
	public int itemId;
	public int amount;

	public LRCharacterType characterType;
	public int grade;
	public string name;
	public string desc;
	public string shortDesc;
	public int price;
	public List<LRGetInfo> getInfos;

	public LRMaterial()
	{
	}

	public LRMaterial(int itemId)
	{
		this.itemId = itemId;
	}

	public void Copy(LRMaterial other)
	{
		itemId = other.itemId;
		amount = other.amount;
		characterType = other.characterType;
		grade = other.grade;
		name = other.name;
		desc = other.desc;
		shortDesc = other.shortDesc;
		price = other.price;
		getInfos = other.getInfos;
	}

	public override string ToString()
	{
		return string.Format("{0} {1} x{2}", itemId, name, amount);
	}
}
