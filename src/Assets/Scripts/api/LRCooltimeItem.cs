// How a recharged item refills: up to maxAmount, one every timeInterval seconds.
public class LRCooltimeItem
{
	public int maxAmount;
	public int timeInterval;
}
