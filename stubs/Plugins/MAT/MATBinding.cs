// Stand-in for the MAT (Mobile App Tracking / Tune) Unity plugin's MATSDK.MATBinding: records calls to the log.
using UnityEngine;

namespace MATSDK
{
	public class MATBinding
	{
		public static void Init(string advertiserId, string conversionKey)
		{
			Debug.Log("[MAT] Init " + advertiserId);
		}

		public static void SetDelegate(bool enable)
		{
			Debug.Log("[MAT] SetDelegate " + enable);
		}

		public static void MeasureSession()
		{
			Debug.Log("[MAT] MeasureSession");
		}

		public static void MeasureEvent(string eventName)
		{
			Debug.Log("[MAT] MeasureEvent " + eventName);
		}

		public static void MeasureEvent(MATEvent tuneEvent)
		{
			Debug.Log("[MAT] MeasureEvent " + tuneEvent.name + " revenue " + tuneEvent.revenue + " " + tuneEvent.currencyCode);
		}
	}
}
