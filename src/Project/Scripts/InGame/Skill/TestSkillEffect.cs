using System;
using UnityEngine;

// Designer test bench for skills: sits on the character, names the effects to show and
// which skills CharTestSkill runs when the test skill turns on
public class TestSkillEffect : MonoBehaviour
{
	// an effect of the FX pool, played at a place or on the character
	[Serializable]
	public class Effect
	{
		public string name;
		public float playTime = 2f;
		[NonSerialized] public Transform owner;

		public void Play(Vector3 position, Quaternion rotation)
		{
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			Transform fx = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, name, position, rotation);
			if (fx != null && playTime > 0f)
			{
				ObjectPoolManager.Despawn(SpawnPoolType.FXPool, fx, playTime);
			}
		}

		public void Play()
		{
			if (owner != null)
			{
				Play(owner.position, owner.rotation);
			}
		}
	}

	public Effect m_PreEffectName;
	public Effect m_MainEffectName;
	public Effect m_FinishEffectName;
	public Effect m_DestroyEffectName;
	public Effect m_DestroyingEffectName;
	public Effect m_ChangeEffectName;

	public bool dashSkill;
	public bool magnetSkill;
	public bool destroySkill;
	public bool destroyWaveType;
	public bool destroy3WayType;
	public bool giantSkill;
	public bool changeSkill;
	public bool randomCoinChange;

	public float m_DestroyDistance;

	void Awake()
	{
		foreach (Effect effect in new Effect[] { m_PreEffectName, m_MainEffectName, m_FinishEffectName, m_DestroyEffectName, m_DestroyingEffectName, m_ChangeEffectName })
		{
			if (effect != null)
			{
				effect.owner = transform;
			}
		}
	}

	public void SkillPreEffectRun()
	{
		if (m_PreEffectName != null)
		{
			m_PreEffectName.Play();
		}
	}

	public void SkillMainEffectRun()
	{
		if (m_MainEffectName != null)
		{
			m_MainEffectName.Play();
		}
	}

	public void SkillFinishEffectRun()
	{
		if (m_FinishEffectName != null)
		{
			m_FinishEffectName.Play();
		}
	}
}
