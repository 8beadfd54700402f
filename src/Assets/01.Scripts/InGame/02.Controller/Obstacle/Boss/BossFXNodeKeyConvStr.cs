// Child node name of a boss effect anchor.
public static class BossFXNodeKeyConvStr
{
	public static string Get(BossFXNodeKey key)
	{
		return key.ToString();
	}
}
