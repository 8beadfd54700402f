/*
 * Serializable tuning values for jump phases, slipping, and the flight of dying NPCs, plus the
 * move state used for big jumps; it holds data only.
 */
using UnityEngine;
using System;

[Serializable]
public class CharacterManagerValue
{
	public float	jumpUpRunSpeed;
	public float	jumpUpDistance;
	public float	jumpStayRunSpeed;
	public float	jumpStayDistance;
	public float	jumpDownRunSpeed;
	public float	jumpDownDistance;
	public float	jumpHeight;
	public float	jumpSkipSpeed;
	public float	jumpSkipDamping;
	public float	slipOnObstacle;
	public float	slipOnDoubleDecker;
	public float	npcDieFlyDistance;
	public float	npcDieLineDistance;
	public float	npcDieFlyTime;
	public MoveState	bigJumpMoveState;

}
