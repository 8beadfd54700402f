/*
 * Turns a group of rigidbodies and shadow renderers on or off together and records the state in
 * active. Active first sets each renderer's enabled flag, then wakes or sleeps each rigidbody. A
 * null array is skipped.
 */
using System;
using UnityEngine;

[Serializable]
public class MapObjectSimpleActivator
{
    [SerializeField] Rigidbody[] m_Rigidbodys;
    [SerializeField] Renderer[] m_ShadowRenderers;

    public bool active { get; set; }

    private void ActiveRigidbody(bool bActive)
    {
        if (m_Rigidbodys != null)
        {
            
            for( int i = 0; i <  m_Rigidbodys.Length; ++i)
            {
                if (bActive)
                {
                    m_Rigidbodys[i].WakeUp();
                }
                else
                {
                    m_Rigidbodys[i].Sleep();     
                }
            }
        }
    }

    void ActiveShadowRender(bool bActive)
    {
        if (m_ShadowRenderers != null)
        {
            for (int i = 0; i < m_ShadowRenderers.Length; ++i)
            {
                // enabled is only assigned when it differs from the wanted state.
                if (m_ShadowRenderers[i].enabled != bActive)
                {
                    m_ShadowRenderers[i].enabled = bActive;
                }
                
            }
        }
    }

    public void Active(bool bActive)
    {
        ActiveShadowRender(bActive);
        ActiveRigidbody(bActive);
        // The flag is set after both groups have been switched.
        this.active = bActive;
    }
}
