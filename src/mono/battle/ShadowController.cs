/*
 * Serializable holder for a shadow plane object, which Initialize switches on when one is
 * assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class ShadowController
{
	[SerializeField] private GameObject m_ShadowPlane;
	public GameObject shadowPlane { get { return m_ShadowPlane; } }
	
	public void Initialize()
	{
		if (null != m_ShadowPlane)
		{
			m_ShadowPlane.SetActive(true);
		}
	}
}
