/*
 * Pairs a capsule type with a capsule reward as public fields.
 */
using UnityEngine;

public class IUResultReward
{
	public CapsuleType type;
	public LRCapsuleReward reward;
}
