/*
 * Obstacle the player can smash by sliding into it. A collision or death while the player slides
 * spawns a break effect and sound and raises combo and kill events. The hit then goes to the
 * owning destruction group, or the obstacle despawns itself if it has none. While spawned, it may
 * also carry a pooled arrow effect, which is released on despawn along with the group link.
 */
using UnityEngine;

public class DestructionObstacle : ObstacleBase
{
	
	[SerializeField]
	public SoundInfo		brokenSound;
	[SerializeField]
	public string			topArrowName;
	public Transform		arrowTransform;
	

	[SerializeField]
	public string			m_FXName = "E_Obstacle_01_01";

	[HideInInspector]
	public Transform		arrowEffect;

    public MapObjectDestructionGroupData parent { get; set; }
	
	void ProcessSlideCrash(Vector3 fx_pos, Quaternion fx_rot)
	{
		// destroy FX
		if(m_FXName != null && m_FXName.Length > 0)
		{
			// Spawned at the given world pose and then parented to the player's front FX node;
			// setting the parent keeps that world pose. PlayParticle with zero returns it to the
			// pool after its emit time.
			Transform obj = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, m_FXName, fx_pos, fx_rot);
			if(obj)
			{
				obj.transform.parent = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front);
				ObjectPoolManager.PlayParticle(obj, 0.0f);
			}
		} 

		// destroy sound
		if(brokenSound != null)
		{	
			if(brokenSound.category != eSoundCategory.NONE)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(brokenSound.itemName);
			}
		}
	}
	
    bool CheckSlideCrash()
	{
		if(PlayerController.Sliding == false)
			return false; 
		
		// The pose is read before the group or despawn calls run, so the effect appears where the
		// obstacle stood.
		Vector3 position = cachedTransform.position;
		Quaternion rotation = cachedTransform.rotation;
		
        int count = 1;
        if (parent != null)
        {
            // Inside a group, the kill count is the number of children in the group, and the
            // effect appears only when the group's ProcessSlideCrash returns true.
            count = parent.childsData.Length;
            if (parent.ProcessSlideCrash(this))
            {
                ProcessSlideCrash(position, rotation);
            }
        }
        else
        {
            ProcessSlideCrash(position, rotation);
            DespawnMySelf();
        }

		// add combo + add score
		// add total score
		EventManager.InvokeEvent(EventManager.EVENTTYPE.OccurCombo, (EventParam)2, (EventParam)(-1));
		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddObstacleKill, (EventParam)count, (EventParam)(int)obstacleType, (EventParam)(int)destroyType);

		return true;
    }

    /// <summary>
    /// Same break handling as a slide crash, but with no sliding check and no combo or kill events.
    /// It is skipped while the object is inactive.
    /// </summary>
    public void crashAllGroup()
    {
		if(gameObject.activeSelf == false)
			return;
		
		
		Vector3 position = cachedTransform.position;
		Quaternion rotation = cachedTransform.rotation;
		
        if (parent != null)
        {
            if (parent.ProcessSlideCrash(this))
            {
                ProcessSlideCrash(position, rotation);
            }
        }
        else
        {
            ProcessSlideCrash(position, rotation);
            DespawnMySelf();
        }
    }
	protected override bool ProcessCollisionEnter(Collision kCollision)
	{
		if(CheckSlideCrash()) 
		{
			return true;
		}
		
        return base.ProcessCollisionEnter(kCollision);
	}
	
	public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
    {		
		if(CheckSlideCrash()) 
		{
			return true;
		}
		
        return base.ProcessCollisionEnter(kCollisionTransform, normalVector, contactPoint);
    }

	public override void StartMove()
	{
		base.StartMove();

		if(m_CachedAnimation != null) 
		{
			m_CachedAnimation.Play("Forward");
		}
	}

	public override bool ProcessDie () 
	{
		// A slide crash replaces death, so the base die handling does not run.
		if(CheckSlideCrash())
			return false;
		
		return base.ProcessDie();
	}

	public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();
		if (topArrowName.Length > 0 && arrowTransform != null)
		{
			arrowEffect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, topArrowName, null, null);
			
			if (arrowEffect != null)
			{
				arrowEffect.transform.parent = arrowTransform;
				arrowEffect.transform.localPosition = Vector3.zero;
				arrowEffect.transform.localRotation = Quaternion.identity;
			}
		}
	}
	
    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();
		if (arrowEffect != null)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, arrowEffect, 0f);
			arrowEffect = null;
		}

        // The group link is cleared so that a reused pooled instance starts without a group.
        parent = null;
    }
}
