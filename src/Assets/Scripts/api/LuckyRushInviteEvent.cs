/*
 * Plain data for an invite event: an amount with a start and end time.
 */
using UnityEngine;

// invite 이벤트
public class LRInviteEventInfo {
	public int amount;
	public long startTime;
	public long endTime;
}
