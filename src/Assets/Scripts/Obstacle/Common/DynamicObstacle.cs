/*
 * An obstacle whose collider stays disabled after each spawn until StartMove reveals a stage
 * object chosen by the anim type. Awake records the box collider's original bounds, OnSpawnEnable
 * hides both stage objects and restores those bounds, and EnableObsAnimation swaps in the
 * double-stage bounds when needed. OnSpawnEnable resets the anim type to None, so a value set
 * through animType before spawning is lost; it has to be set after OnSpawnEnable and before
 * StartMove, or nothing is shown and the collider stays off.
 */
using UnityEngine;

public class DynamicObstacle : ObstacleBase
{
    [HideInInspector]
    private Bounds m_OriBound;

    [SerializeField]
    private Bounds m_DoubleStageBounds;

    [SerializeField]
    private BoxCollider m_CachedCollider;

	public AttachParticleNodeInfo m_AttachParticleNodeInfo;

    [Comment("기본 충돌영역은 Box Collider로 세팅하고 Double 높이는 아래의 Bounds에 세팅한다.", 20, 0)]
    [SerializeField]
    private DynamicObsAnimType m_AnimType = DynamicObsAnimType.None;

    [SerializeField]
    private GameObject[] m_StageObject = new GameObject[2];

    //------------------------------------------------------
    public DynamicObsAnimType animType
    {
        set { m_AnimType = value; }
    }

    public override void Awake()
    {
        base.Awake();
        
        if( m_CachedCollider == null )
            m_CachedCollider = collider as BoxCollider;

        if(CommonDebugLog.IsEnable() && null == m_CachedCollider)
        {
            CommonDebugLog.LogException("Can't find BoxCollider : " + name);
        }

        // Recorded once so each respawn and the SingleStage case can put the prefab's own collider
        // shape back after a DoubleStage use.
        m_OriBound.center = m_CachedCollider.center;
        m_OriBound.size = m_CachedCollider.size;
    }

    public override void OnSpawnEnable()
    {
        base.OnSpawnEnable();


        if( m_StageObject[0] )
        {
            m_StageObject[0].SetActive(false);
        }

        if( m_StageObject[1] )
        {
            m_StageObject[1].SetActive(false);
        }

        m_CachedCollider.center = m_OriBound.center;
        m_CachedCollider.size = m_OriBound.size;

        m_AnimType = DynamicObsAnimType.None;
        m_CachedCollider.enabled = false;

		if(m_AttachParticleNodeInfo != null)
		{
			m_AttachParticleNodeInfo.SpawnParticle();
		}
    }

    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();

		if(m_AttachParticleNodeInfo != null)
		{
			m_AttachParticleNodeInfo.DespawnParticle();
		}
    }

    public void EnableObsAnimation()
    {
        switch (m_AnimType) {
			case DynamicObsAnimType.SingleStage:
			case DynamicObsAnimType.DoubleStage:
				break;
			default:
				return;
        }

        GameObject stage = null;

        if (m_AnimType == DynamicObsAnimType.SingleStage) {
            stage = m_StageObject[0];

            m_CachedCollider.center = m_OriBound.center;
            m_CachedCollider.size = m_OriBound.size;
        } else if (m_AnimType == DynamicObsAnimType.DoubleStage) {
            stage = m_StageObject[1];

            m_CachedCollider.center = m_DoubleStageBounds.center;
            m_CachedCollider.size = m_DoubleStageBounds.size;
        }

        // With no stage object assigned for the chosen type the collider stays disabled, so the
        // obstacle cannot be hit.
        if (null != stage) {
            stage.SetActive(true);
            m_CachedCollider.enabled = true;
        }
    }
    
    public override void StartMove()
    {
        base.StartMove();
        EnableObsAnimation();

		if(m_AttachParticleNodeInfo != null)
		{
			m_AttachParticleNodeInfo.Play();
		}
    }
}
