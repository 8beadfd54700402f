// A text notice.
public class LRTextNotice
{
	public string eventId;
	public int seq;
	public LRNoticeTag tag;
	public NoticeCharType type;
	public long startAt;
	public long endAt;
	public long eventStartAt;
	public long eventEndAt;
	public string title;
	public string content;
	public string desc;
	public string linkUrl;
	public bool useShortcut;
	public bool shown;
}
