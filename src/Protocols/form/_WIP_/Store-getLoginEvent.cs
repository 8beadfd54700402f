using UnityEngine;

public class LoginEvent
{
	public int				point;
	public long				from;
	public long				to;
	public LRLoginEvent[]	events;
}
