/*
 * Plain data for an in-game event: theme, title, bonus type and rate, and a start and end time.
 */
using UnityEngine;

/**
 * 인게임 이벤트
 **/

public class LRInGameEvent {
	public string theme;
	public string title;
	public InGameEventType bonusType;
	public int bonusRate;
	public long startTime;
	public long endTime;
}
