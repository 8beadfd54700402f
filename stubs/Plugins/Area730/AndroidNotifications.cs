// Stand-in for Area730 Android Notifications (Area730.Notifications.AndroidNotifications): records to the log
// what would be scheduled or cleared; shows nothing.
using UnityEngine;

namespace Area730.Notifications
{
	public class AndroidNotifications
	{
		public static void scheduleNotification(Notification notification)
		{
			Debug.Log("[AndroidNotifications] schedule " + notification);
		}

		public static void clearAll()
		{
			Debug.Log("[AndroidNotifications] clearAll");
		}

		public static void cancelAll()
		{
			Debug.Log("[AndroidNotifications] cancelAll");
		}
	}
}
