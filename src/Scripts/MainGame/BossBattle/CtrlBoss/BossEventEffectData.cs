/*
 * Serializable data for one boss event effect: a prefab name, placement transform, parenting flag
 * and timing values.
 */
using UnityEngine;

//------------------------------------------------------------------------
// ネームエフェクトの情報.
//------------------------------------------------------------------------
[System.Serializable]
public class BossEventEffectData
{
	public string prefabParticleName;
	public Transform effectPosition;
	public bool isNullParent = false;
	/// <summary>
	/// Starts at zero unless a serialized value overrides it.
	/// </summary>
	public float startDelay = 0.0f;
	public float despawnTime;
}
