/*
 * Captures one character's state as a log record. The constructor copies user and character fields
 * as strings, derives a status and maps the grade. State overrides the status and returns the same
 * object, so calls can be chained.
 */
#define COMMON_DEBUG_LOG

public class LRCharInfoLogData : LRLogData
{
	public string L_MID;
	public string L_CID;		// CharId
	public string L_LEV;
	public int L_EXP;
	public int L_LV;
	public string L_GRD = string.Empty;		// grade
	public string L_CAT = string.Empty;		// characterCategory
	public string L_STAT = string.Empty;

	public LRCharInfoLogData(LRCharacter cha)
	{
		PreSerialize();

		L_MID = MUPreference.GetUserMid ();
		L_CID = cha.itemId.ToString ();
		L_LEV = cha.level.ToString ();
		L_CAT = cha.characterType.ToString ();
		L_LV = cha.skillLevel;

		// An owned character in any of the three runner slots gives EQUIP, any other owned one
		// gives OWN, and one not owned gives DELETE.
		if (cha.having) {
			if (cha.itemId == GameInfoManager.Runner || cha.itemId == GameInfoManager.SecondRunner || cha.itemId == GameInfoManager.ThirdRunner) {
				L_STAT = LRG_CHARINFO_STAT.EQUIP.ToString ();
			} else {
				L_STAT = LRG_CHARINFO_STAT.OWN.ToString ();
			}
		} else {
			L_STAT = LRG_CHARINFO_STAT.DELETE.ToString ();
		}

		switch (cha.grade) {
		case 1:
			L_GRD = "N";
			break;
		case 2:
			L_GRD = "R";
			break;
		case 3:
			L_GRD = "S";
			break;
		// Grades other than 1 to 3 keep their number, so grade 4 is logged as "4".
		default:
			L_GRD = cha.grade.ToString ();
			break;
		}
    }

	public LRCharInfoLogData State(LRG_CHARINFO_STAT state)
	{
		L_STAT = state.ToString ();
		return this;
	}
}
