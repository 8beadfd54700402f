/*
 * Scrolls the main texture by setting its offset to rate times elapsed time, counting time only
 * while the renderer is enabled.
 */
using UnityEngine;

public class ScrollingUVs : MonoBehaviour 
{
	[SerializeField] private Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );

    private float mTime       = 0;
    private Vector2 uvOffset = Vector2.zero;
    private Material m_MainMaterial;

	void Awake()
	{
		m_MainMaterial = this.renderer.material;
	}

    void Update() 
	{
		if (!this.renderer.enabled)
		{
			return;
		}
        
		if(null == m_MainMaterial)
		{
			return;
		}


        mTime += Time.deltaTime;

        // With rate (1, 0), 0.5 seconds of visible time gives an offset of (0.5, 0).
        uvOffset = uvAnimationRate * mTime;

		m_MainMaterial.mainTextureOffset = uvOffset;
    }
}
