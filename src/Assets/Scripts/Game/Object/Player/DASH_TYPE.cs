// Kind of speed pedal dash.
public enum DASH_TYPE
{
	NORMAL,
	FASTER,
	SLOWER,
}
