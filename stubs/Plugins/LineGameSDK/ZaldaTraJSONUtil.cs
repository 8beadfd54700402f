// Stand-in for the LINE game SDK's ZaldaTraJSONUtil: reads the JSON the SDK answers with (through SimpleJSON).
namespace ZaldaTra
{
	public class ZaldaTraJSONUtil
	{
		public string jsonString;
		private JSONNode root;

		public void makeReader()
		{
			root = JSON.Parse(jsonString);
		}

		// The value as text, or null when the key is missing.
		public string GetVal(string key)
		{
			return root[key];
		}

		public JSONNode GetValJsonNode(string key)
		{
			return root[key];
		}
	}
}
