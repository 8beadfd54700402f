/*
 * Plays the paper animation, then after one second triggers its Hide state and raises
 * TrapEffectEnd.
 */
using UnityEngine;
using System.Collections;

public class IUHUDPaperEffect : MonoBehaviour
{
	private Animator animator;

    /// <summary>
    /// 설명 효과 플레이
    /// </summary>
    public void Play()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        animator.Play("A_Paper_Start");

        StartCoroutine(NoticsFinish(1f));
    }

    IEnumerator NoticsFinish(float time)
    {
        yield return new WaitForSeconds(time);

        animator.SetTrigger("Hide");
        EventManager.InvokeEvent(EventManager.EVENTTYPE.TrapEffectEnd);
    }
}
