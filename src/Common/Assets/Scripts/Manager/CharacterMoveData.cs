using UnityEngine;

// Run speed set of one road level (LineRushValues.charMoveData) or of a dash/fever.
[System.Serializable]
public class CharacterMoveData
{
	public float runSpeed;
	public float increaseTime;
	public PathManagerValue pathManagerValue = new PathManagerValue();
	public CharacterManagerValue charManagerValue = new CharacterManagerValue();
}
