// Growthy MONEY log: a currency's paid/free balance after a change, the change and why
public class LRMoneyLogData : LRLogData
{
	public string L_MID;
	public string L_TAG;
	public string L_MRSN;
	public long L_PAMT;		// paid balance
	public long L_FAMT;		// free balance
	public long L_PCHG;		// paid change
	public long L_FCHG;		// free change
	public string L_DETAIL = string.Empty;

	public LRMoneyLogData(LRG_MONEY_TAG tag, LRG_MONEY_MRSN reason, long paidAmount, long freeAmount)
	{
		PreSerialize();

		L_MID = MUPreference.GetUserMid();
		L_TAG = tag.ToString();
		L_MRSN = reason.ToString();
		L_PAMT = paidAmount;
		L_FAMT = freeAmount;
	}

	public LRMoneyLogData PaidChangeAmount(long amount)
	{
		L_PCHG = amount;
		return this;
	}

	public LRMoneyLogData FreeChangeAmount(long amount)
	{
		L_FCHG = amount;
		return this;
	}

	public LRMoneyLogData ChangeDetail(string detail)
	{
		L_DETAIL = detail;
		return this;
	}
}
