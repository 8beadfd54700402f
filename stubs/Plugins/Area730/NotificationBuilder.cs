// Stand-in for Area730 Android Notifications' NotificationBuilder and the Notification it builds.
namespace Area730.Notifications
{
	public class Notification
	{
		public int id;
		public string title;
		public string body;
		public string ticker;
		public int defaults;
		public string smallIcon;
		public bool alertOnlyOnce;
		public long delay;
		public bool repeating;
		public bool autoCancel;

		public override string ToString()
		{
			return string.Format("#{0} \"{1}\" \"{2}\" after {3} ms{4}", id, title, body, delay, repeating ? " repeating" : "");
		}
	}

	public class NotificationBuilder
	{
		private readonly Notification n = new Notification();

		public NotificationBuilder(int id, string title, string body)
		{
			n.id = id;
			n.title = title;
			n.body = body;
		}

		public NotificationBuilder setTicker(string ticker) { n.ticker = ticker; return this; }
		public NotificationBuilder setDefaults(int defaults) { n.defaults = defaults; return this; }
		public NotificationBuilder setSmallIcon(string icon) { n.smallIcon = icon; return this; }
		public NotificationBuilder setAlertOnlyOnce(bool once) { n.alertOnlyOnce = once; return this; }
		public NotificationBuilder setDelay(long delayMs) { n.delay = delayMs; return this; }
		public NotificationBuilder setRepeating(bool repeating) { n.repeating = repeating; return this; }
		public NotificationBuilder setAutoCancel(bool autoCancel) { n.autoCancel = autoCancel; return this; }

		public Notification build()
		{
			return n;
		}
	}
}
