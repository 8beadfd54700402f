/// <summary>
/// NONE is -1 and TILT1 and TILT3 hold 1 and 3, so 0 and 2 match no member.
/// </summary>
public enum TILT_STYLE
{
    NONE = -1,
    TILT1 = 1,
    TILT3 = 3
}
