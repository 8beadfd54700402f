// The account's currencies, paid (p) and free (f).
public class LRCurrency
{
	public int pCoin;
	public int fCoin;
	public int pRuby;
	public int fRuby;
	public int pHeart;
	public int fHeart;
	public int pKey;
	public int fKey;
	public int gp;		// gift point
	public int pt;		// party ticket
	public int trophy;

	public int heart
	{
		get { return pHeart + fHeart; }
	}

	public int key
	{
		get { return pKey + fKey; }
	}
}
