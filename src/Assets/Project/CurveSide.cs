// Turn direction of a connect (curve) road; stored as a byte in the map file.
public enum CurveSide : byte
{
	Left,
	Right,
}
