// Stand-in for BundleManager's BundleData: the description of one built asset bundle.
using System.Collections.Generic;

public class BundleData
{
	public string name = string.Empty;
	public string parent = string.Empty;
	public List<string> children = new List<string>();
	public List<string> includs = new List<string>();
}
