/// <summary>
/// Two board categories, notice valued 0 and help valued 1.
/// </summary>
public enum LGBoardCategory
{
	notice,
	help
}
