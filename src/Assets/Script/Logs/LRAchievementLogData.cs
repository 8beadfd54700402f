// Growthy ACHIEVEMENT log: a mission and its result
public class LRAchievementLogData : LRLogData
{
	public string L_MID;
	public string L_TAG;
	public string L_ACODE;
	public string L_ARLT;

	public LRAchievementLogData(LRG_ACHIEVEMENT_TAG tag, string code, LRG_ACHIEVEMENT_ARLT result)
	{
		PreSerialize();

		L_MID = MUPreference.GetUserMid();
		L_TAG = tag.ToString();
		L_ACODE = code;
		L_ARLT = result.ToString();
	}
}
