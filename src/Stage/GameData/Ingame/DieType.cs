// Death motion: the value is the animator's "DieType" parameter; Die_XX_YY = XX * 100 + YY.
public enum DieType
{
	Die_00_00 = 0,
	Die_01_00 = 100,
	Die_02_00 = 200,
	Die_03_00 = 300,
	Die_TiltSlip = 400,
	Die_HP_01_00 = 600,
}
