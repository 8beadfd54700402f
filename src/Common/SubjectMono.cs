/*
 * Base for MonoBehaviours that keep a list of Observer objects and, on Notify, call UpdateData on
 * each with itself and two integers. Attach skips an observer already present and Detach skips one
 * that is absent, so each observer is listed at most once.
 */
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
public abstract class SubjectMono : MonoBehaviour
{
    private List<Observer> m_listObserver = new List<Observer>();
    ///////////////////////////////////////////////////////////////////////////
    // MonoBehaviour functions
	protected SubjectMono( ) { }
    ///////////////////////////////////////////////////////////////////////////
    // public functions 
    
    
    public void Attach(Observer pObserver)
    {
        if (m_listObserver.Contains(pObserver))
            return;
        m_listObserver.Add(pObserver);
    }

    public void Detach(Observer pObserver)
    {
        if (!m_listObserver.Contains(pObserver))
            return;
        m_listObserver.Remove(pObserver);
    }

    public void Notify(int param1 = 0, int param2 = 0)
    {
        // Count is re-read on each pass, so observers attached during Notify are also called in
        // this round.
        for (int i = 0; i < m_listObserver.Count; i++)
        {
            m_listObserver[i].UpdateData(this, param1, param2);
        }
    }
};
