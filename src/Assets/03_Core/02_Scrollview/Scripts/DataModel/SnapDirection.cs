/// <summary>
/// Two snap axes; Horizontal is 0, so it is the default value.
/// </summary>
public enum SnapDirection
{
    Horizontal,
    Vertical
}
