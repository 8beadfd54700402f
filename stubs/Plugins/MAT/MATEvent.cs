// Stand-in for the MAT (Tune) Unity plugin's MATSDK.MATEvent: an event with its revenue.
namespace MATSDK
{
	public class MATEvent
	{
		public string name;
		public double revenue;
		public string currencyCode;

		public MATEvent(string name)
		{
			this.name = name;
		}
	}
}
