// Stage animation of a dynamic obstacle; stored as a byte in the map file.
public enum DynamicObsAnimType : byte
{
	None,
	SingleStage,
	DoubleStage,
}
