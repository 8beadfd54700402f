/// <summary>
/// On is 0, so an unset value of this enum reads On.
/// </summary>
public enum InGameConditionValue
{
	On,
	Off
}
