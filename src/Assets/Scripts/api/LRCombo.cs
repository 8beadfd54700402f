// Combo sections, from combo_info.
public class LRCombo
{
	public float MaintainTime;
	public int Section0_maxcount;
	public int Section1_maxcount;
	public int Section2_maxcount;
	public int Section3_maxcount;
	public int Section4_maxcount;
	public ushort Section0_score;
	public ushort Section1_score;
	public ushort Section2_score;
	public ushort Section3_score;
	public ushort Section4_score;
}
