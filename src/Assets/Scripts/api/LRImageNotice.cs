using System.Collections.Generic;

// An image notice (and its gacha banners).
public class LRImageNotice
{
	public string eventId;
	public int seq;
	public LRNoticeTag tag;
	public long startAt;
	public long endAt;
	public long eventStartAt;
	public long eventEndAt;
	public string title;
	public string subTitle;
	public string image;
	public string imageUrl;
	public List<string> banner;
	public bool useShortcut;
	public bool shown;
}
