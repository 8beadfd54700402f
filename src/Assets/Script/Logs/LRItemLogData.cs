// Growthy ITEM log: an item's amount after a change and why
public class LRItemLogData : LRLogData
{
	public string L_MID;
	public string L_TAG;
	public string L_ICAT;
	public string L_IID;
	public string L_INAME;
	public long L_IAMT;		// amount (one when the caller gives none)
	public string L_RSN = string.Empty;
	public string L_RSN_DETAIL = string.Empty;

	public LRItemLogData(LRG_ITEM_TAG tag, LRG_ITEM_ICAT category, string itemId, string itemName, long amount = 1)
	{
		PreSerialize();

		L_MID = MUPreference.GetUserMid();
		L_TAG = tag.ToString();
		L_ICAT = category.ToString();
		L_IID = itemId;
		L_INAME = itemName;
		L_IAMT = amount;
	}

	public LRItemLogData ReasonCode(LRG_ITEM_RSN reason)
	{
		L_RSN = reason.ToString();
		return this;
	}

	public LRItemLogData ReasonDetail(string detail)
	{
		L_RSN_DETAIL = detail;
		return this;
	}
}
