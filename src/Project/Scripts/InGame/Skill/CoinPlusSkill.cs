/*
 * Reacts to four character skill events: two start a timed gold catch with coin display update,
 * effect and sound, one stores a result coin rate, and one enables the skill for a given time with
 * an in-game coin rate. The rates are static, so other code reads them through the static getters
 * without an instance.
 */
using UnityEngine;

public class CoinPlusSkill : SkillBase {
    static float m_charCoinResultRate = 0;
    static float m_charCoinIngameRate;
    Transform m_playerFrontTr;

    static public float GetCharSkillCoinBonus
    {
        get { return m_charCoinIngameRate; }
    }
    

	protected override void Awake(){
		base.Awake();
		skillType = SkillType.CoinPlusSkill;
		listItemEventType.Add(SkillEventManager.SkillEventType.CharKidLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharBandanaBrown);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharLittleLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharFlamencoJessica);
	}
	
	public override void Initialize(){
		base.Initialize();
		m_playerFrontTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front);
		// Cleared on each Initialize so a result rate from an earlier run is not reused.
		m_charCoinResultRate = 0;

	}

	public override void Reset(){
	}
	
	public override void CleanUp(){
		base.CleanUp();
	}
	
	public override void SkillEnable(float time = -1){
		base.SkillEnable(time);
	}
	
	public override void SkillDisable(){
		base.SkillDisable();     
        // Only the in-game rate is cleared here; the result rate stays until the next Initialize.
        m_charCoinIngameRate = 0; 
	}
	
	protected override void ReceiveSkillEnable (SkillEventManager.SkillEventType skillEventType, params EventParam[] pars){
        
        base.ReceiveSkillEnable(skillEventType, pars);

		float time = 0f;
		switch(skillEventType){
		case SkillEventManager.SkillEventType.CharKidLeonard:
        case SkillEventManager.SkillEventType.CharBandanaBrown:
            // Expects at least one parameter; its fval is the duration passed to the CatchGold
            // event.
            time = pars[0].fval;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, time);//스킬 지속시간만큼 정지.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount);//획득한 햄 출력!
			ShowEffect("E_Skill_01_Coin", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f, true);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.skill_brown_rider));
			SkillEnable();
			break;
        case SkillEventManager.SkillEventType.CharLittleLeonard:
            // Converts a percentage to a fraction, e.g. 25 becomes 0.25.
            m_charCoinResultRate = pars[0].fval * 0.01f;            
            break;

		case SkillEventManager.SkillEventType.CharFlamencoJessica:
			float flamencoSkillTime = pars[0].fval;
				
			SkillEnable(flamencoSkillTime);
			m_charCoinIngameRate = 2.0f;
			break;
        }
	}

    static public float GetCoinBonus(float coinCount)
    {
        // With a rate of 0.25 and 200 coins this returns 50; it returns 0 until a
        // CharLittleLeonard event sets the rate.
        return coinCount * m_charCoinResultRate;
    }
}
