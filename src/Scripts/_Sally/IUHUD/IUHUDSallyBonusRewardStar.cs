/*
 * Switches a reward star between two particle effects: the tail plays during flight and the
 * completion burst plays on arrival. Each call stops and clears the other effect so only one is
 * visible.
 */
using UnityEngine;
public class IUHUDSallyBonusRewardStar : MonoBehaviour
{
    [SerializeField]
    GameObject completeEffect;

    [SerializeField]
    GameObject tailEffect;

    public void ShowTailEffect()
    {
        // Stop and Clear remove particles still alive from an earlier use, since pooled stars are
        // reused.
        if (completeEffect.GetComponent<ParticleSystem>().isPlaying)
        {
            completeEffect.GetComponent<ParticleSystem>().Stop();
            completeEffect.GetComponent<ParticleSystem>().Clear();
        }
        tailEffect.GetComponent<ParticleSystem>().Play();
    }

    public void ShowCompleteParticle()
    {
        if (tailEffect.GetComponent<ParticleSystem>().isPlaying)
        {
            tailEffect.GetComponent<ParticleSystem>().Stop();
            tailEffect.GetComponent<ParticleSystem>().Clear();
        }
        completeEffect.GetComponent<ParticleSystem>().Play();
    }
}
