// The exp an account level starts at (list indexed by level - 1).
public class LRUserLevel
{
	public int exp;
}
