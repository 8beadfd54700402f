/*
 * Static front end over SimplePoolManager that names each pool by the text of a SpawnPoolType
 * value. Spawning places the object in local or world space, then calls OnSpawnEnable on any
 * MapObjectBase it carries. The particle helpers start every ParticleSystem in a hierarchy and
 * work out how long the non-looping ones emit. They then schedule a coroutine on the singleton
 * that clears the effect and returns it to the FX pool after that time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ObjectPoolManager : GameObjectSingleton<ObjectPoolManager>
{
	public static void AddPrefab(
		string poolName,
		GameObject prefab,
		int preloadCount			
		)
	{
		SimplePoolManager.AddPrefab(poolName, prefab, preloadCount);
	}
	
	public static IEnumerator<Transform> EnumSpawnObjects(SpawnPoolType type)
	{
		return SimplePoolManager.EnumSpawnObjects(type.ToString());
	}
	
	public static Transform SpawnObject(
		SpawnPoolType type,
		string prefabName,
		Vector3? pos = null,
		Quaternion? rot = null,
		Transform parent = null
		)
	{
		Transform newObj = SimplePoolManager.Spawn(type.ToString(), prefabName);
		if (newObj == null)
		{
			return null;
		}
		
		// With a parent, pos and rot are applied as local values after reparenting; without one,
		// they are world values. A null pos or rot leaves the pooled transform's current value in
		// place.
		if(parent != null)
		{
			newObj.parent = parent;
			
			if(pos != null) newObj.localPosition = (Vector3)pos;
			if(rot != null) newObj.localRotation = (Quaternion)rot;
		}
		else
		{
			if(pos != null) newObj.position = (Vector3)pos;
			if(rot != null) newObj.rotation = (Quaternion)rot;
		}

		// Runs after placement so that the object's spawn hook sees its final pose.
		MapObjectBase mapObject = newObj.GetComponent<MapObjectBase>();
		if(mapObject != null)
		{
			mapObject.OnSpawnEnable();
		}

		return newObj;
	}
	
	public static Transform SpawnObject(
		SpawnPoolType type,
		Transform prefab,
		Vector3? pos = null,
		Quaternion? rot = null,
		Transform parent = null
		)
	{
		Transform newObj = SimplePoolManager.Spawn(type.ToString(), prefab);
		if(newObj == null)
		{
			return null;
		}
		
		if(parent != null)
		{
			newObj.parent = parent;
			
			if(pos != null) newObj.localPosition = (Vector3)pos;
			if(rot != null) newObj.localRotation = (Quaternion)rot;
		}
		else
		{
			if(pos != null) newObj.position = (Vector3)pos;
			if(rot != null) newObj.rotation = (Quaternion)rot;
		}
		
		MapObjectBase mapObject = newObj.GetComponent<MapObjectBase>();
		if(mapObject != null)
		{
			mapObject.OnSpawnEnable();
		}

		return newObj;
	}
	
	public static void Despawn(SpawnPoolType type, Transform xform, float delay = 0f)
	{
		SimplePoolManager.Despawn(type.ToString(), xform, delay);
	}
	
	public static void Despawn(Transform xform, float delay = 0f)
	{
		SimplePoolManager.Despawn(xform, delay);
	}
	
	public void DespawnAllObjectPool()
	{
		SimplePoolManager.DespawnAll();
	}
	
	public void DestroyAllSpawnPool()
	{
		SimplePoolManager.DestroyAll();
	}
	
	public static bool PlayParticle(Transform xform, float duration = 0)
	{
		if(null == xform)
		{
			return false;
		}

		// Particles start before the duration checks, so they play even when no despawn is
		// scheduled.
		float emitDuration = StartParticle(xform);
		
		xform.localScale = Vector3.one;
		
		// float.MaxValue keeps the effect running with no despawn, so the caller must return it to
		// the pool. A positive duration overrides the computed time; zero or a negative value
		// keeps the computed time.
		if(duration == float.MaxValue)
		{
			return true;
		}
		else if(duration > 0.0f)
		{
			emitDuration = duration;
		}
		
		// Returns false when nothing is scheduled, for example when every system loops and no
		// duration is given.
		if(emitDuration <= 0.0f)
		{
			return false;
		}

		_inst.StartCoroutine(_inst.ListenForEmitDespawn(xform, emitDuration));
		return true;
	}
	
	public static void StopParticle(Transform xform)
	{
		ParticleSystem parts = xform.GetComponent<ParticleSystem>();
		if(parts != null)
		{
			parts.Stop();
		}
				
		for(int i = 0; i < xform.childCount; i++)
		{
			StopParticle(xform.GetChild(i));
		}
	}

	protected override bool Valid
	{
		get { return base.Valid && SimplePoolManager.Loaded; }
	}

	static void ClearParticle(Transform xform)
	{
		ParticleSystem parts = xform.GetComponent<ParticleSystem>();
		if(parts != null)
		{
			parts.Clear();
		}

		for(int i = 0; i < xform.childCount; i++)
		{
			ClearParticle(xform.GetChild(i));
		}
	}

	static float StartParticle(Transform xform)
	{
		float maxEmitDuration = 0.0f;

		ParticleSystem parts = xform != null ? xform.GetComponent<ParticleSystem>() : null;
		if(parts != null)
		{
			// Looping systems count as zero because they never finish on their own. Example: a
			// looping root with a child of startDelay 0.5 and duration 2 yields 2.5.
			maxEmitDuration = parts.loop ? 0.0f : parts.startDelay + parts.duration;
			parts.Play();
		}

		for(int i = 0; i < xform.childCount; i++)
		{
			float emitDuration = StartParticle(xform.GetChild(i));
			if(emitDuration > maxEmitDuration)
			{
				maxEmitDuration = emitDuration;
			}
		}
		return maxEmitDuration;
	}

	IEnumerator ListenForEmitDespawn(Transform xform, float duration)
	{
		yield return new WaitForSeconds(duration);
		
		if(xform == null)
		{
			yield break;
		}
			
		ClearParticle(xform);

		// Always returned to the FX pool, whichever pool it came from.
		SimplePoolManager.Despawn(SpawnPoolType.FXPool.ToString(), xform);
	}

	public static IEnumerator PatchPreloadParticle()
	{
		yield break;
	}
}
