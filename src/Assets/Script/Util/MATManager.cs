// The game's use of MAT (install/marketing attribution): the SDK setup, and the milestone events,
// each measured once per install (the LRPreferType key keeps the local count / done state)
public static class MATManager
{
	const string MAT_ADVERTISER_ID = "YOUR_MAT_ADVERTISER_ID";
	const string MAT_CONVERSION_KEY = "YOUR_MAT_CONVERSION_KEY";

	public static void StartMatSetting()
	{
		MATSDK.MATBinding.Init(MAT_ADVERTISER_ID, MAT_CONVERSION_KEY);
	}

	// current < 0: the count is kept here, one more each call; else current is the player's own count
	public static void CheckAndMeasureEvent(LRPreferType preferType, MAT_EVENT matEvent, int goal, int current = -1, double revenue = 0, string currency = "")
	{
		int done = MUPreference.GetInt(preferType, 0);
		if (done >= goal)
		{
			return;
		}
		int count = current < 0 ? done + 1 : current;
		MUPreference.SetInt(preferType, count < goal ? count : goal);
		if (count < goal)
		{
			return;
		}

		if (revenue > 0)
		{
			MATSDK.MATEvent tuneEvent = new MATSDK.MATEvent(matEvent.ToString());
			tuneEvent.revenue = revenue;
			tuneEvent.currencyCode = currency;
			MATSDK.MATBinding.MeasureEvent(tuneEvent);
		}
		else
		{
			MATSDK.MATBinding.MeasureEvent(matEvent.ToString());
		}
	}
}
