/*
 * Holds a source and a target animation clip and two folder strings hidden from the Inspector; it
 * has no behaviour of its own.
 */
using UnityEngine;

public class AnimationCurveDuplicator : MonoBehaviour
{
   public AnimationClip m_OriginalAniClip;
   public AnimationClip m_TargetAniClip;

	[HideInInspector]
	public string m_baseFolder;
	[HideInInspector]
	public string m_copyToFolder;


}
