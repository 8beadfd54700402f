// Growthy SOCIAL log: a social action, and the friend it went to
public class LRSocialLogData : LRLogData
{
	public string L_MID;
	public string L_TAG;
	public string L_RSN;
	public string L_FMID = string.Empty;

	public LRSocialLogData(LRG_SOCIAL_TAG tag, LRG_SOCIAL_RSN reason)
	{
		PreSerialize();

		L_MID = MUPreference.GetUserMid();
		L_TAG = tag.ToString();
		L_RSN = reason.ToString();
	}

	public LRSocialLogData FriendMid(string mid)
	{
		L_FMID = mid;
		return this;
	}
}
