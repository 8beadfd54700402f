/*
 * Fades this renderer's material "_Alpha" between its starting value and zero, either instantly or
 * over time. Awake caches the material and its original alpha, which showing restores; enabling
 * the object resets it to shown.
 */
using UnityEngine;
using System.Collections;

public class CtrlShadow : MonoBehaviour
{
	private Material m_matMain = null;
	private float m_fAlphaOrigin = 0f;
	
	private void Awake()
	{
		m_matMain = renderer.material;
		
		if (m_matMain != null)
		{
			if (m_matMain.HasProperty("_Alpha"))
			{
				m_fAlphaOrigin = m_matMain.GetFloat("_Alpha");
			}
			else
			{
				// Without an "_Alpha" property, showing targets 1.
				m_fAlphaOrigin = 1f;
			}
		}	
	}
	
	void OnEnable()
	{
		ShowShadow(true);
	}
	
	public void ShowShadow(bool _bShow)
	{
		if (m_matMain == null) return;
		
		if (_bShow)
		{
			m_matMain.SetFloat("_Alpha", m_fAlphaOrigin);
		}
		else
		{
			m_matMain.SetFloat("_Alpha", 0f);
		}
	}
	
	public void ShowShadowSmooth(bool _bShow, float _fDuration)
	{
		if (m_matMain == null) return;
		
		// Stopping earlier fades keeps two coroutines from writing alpha at once.
		StopAllCoroutines();
		StartCoroutine(PlayShadowSmooth(_bShow, _fDuration));
	}
	
	private IEnumerator PlayShadowSmooth(bool _bShow, float _fDuration)
	{
		float fRat = 0f;
		float fTimer = 0f;
		float fStart = m_matMain.GetFloat("_Alpha");
		float fEnd = 0f;
		float fVal = 0f;
		
		if (_bShow)
		{
			fEnd = m_fAlphaOrigin;
		}
		
		while (true)
		{
			// Square-root easing: a quarter of the duration already gives half the change.
			fRat = Mathf.Pow(fTimer / _fDuration, 0.5f);
			if (fRat >= 1f)
			{
				m_matMain.SetFloat("_Alpha", fEnd);
				break;
			}
			
			fVal = fStart + (fEnd - fStart) * fRat;
			m_matMain.SetFloat("_Alpha", fVal);
			
			fTimer += Time.deltaTime;
			// Resumes next frame.
			yield return 0;
		}
	}
}
