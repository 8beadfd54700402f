/*
 * Scene component that holds tuning values for running, death flight, movement and NPC checks.
 * Static accessors find the first instance in the scene and cache it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineRushValues : MonoBehaviour 
{
	public  float feverRunSpeed = 1.8f;
	public  float flyDieTime = 0.433f;
	public  SimpleTweener.EasingType flyDieEaseType = SimpleTweener.EasingType.CircEasingOut;
	/// <summary>
	/// These three arrays default to four entries each.
	/// </summary>
	public float[] fNpcDieFlyDistance = new float[]{ 20f, 20f, 20f, 20f};
	public float[] fNpcDieLineDistance = new float[]{ 3f, 3f, 3f, 3f};
	public float[] fNpcDieFlyTime = new float[]{ 0.7f, 0.7f, 0.7f, 0.7f};

	public List<CharacterMoveData> charMoveData;
	public CharacterMoveData feverMoveData;
	public CharacterMoveData startDashMoveData;
	public CharacterMoveData dashMoveData;

	public int swipeValue;
	public float runIdleTime;

	public float[] fArrBoss3Special0Speed = new float[3];
	public float[] fArrBoss3Special1Speed = new float[3];

	public float npcCheckTargetDistance;
	public float npcJumpMustDie;

	protected static LineRushValues data;
	
	public static LineRushValues Data
	{
		get
		{
			if( data == null )
				data = FindObjectOfType( typeof(LineRushValues) ) as LineRushValues;
			return data;
		}
	}
	
	public static LineRushValues GetRushValue()
	{
		return Data;
	}

	/// <summary>
	/// The index must be within charMoveData; the list indexer throws otherwise.
	/// </summary>
	public static CharacterMoveData GetMoveData(int index)
	{
		return Data.charMoveData[index];
	}
}
