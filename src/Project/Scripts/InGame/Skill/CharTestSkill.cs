/*
 * Test harness that turns character skill state changes into TestSkillEffect visuals and test
 * skill events. OnCharSkillState, registered in Start and removed in OnDestroy, reads the state
 * from the first parameter: SkillEnable runs the pre-effect, SkillOn runs the main effect and then
 * RunEtcSkills, and SkillOff runs the finish effect. RunEtcSkills reads TestSkillEffect's flags
 * and raises one test skill event per enabled flag, each carrying the dispatch's EffectValue.
 * ReceiveSkillEnable is empty, so the character types listed in Awake start nothing through this
 * class.
 */
using UnityEngine;

public class CharTestSkill : SkillBase {
	/////////////////////////Final Character Skill List/////////////////////////
	// Conny Explorer Boomerang
	// Conny Fireman 
	// Conny Nutcracker Three Branch X-Mas Trees
	// Conny Batreporter Tornado
	// Conny Artemis 
	// Brown Viking 
	// Brown Salary Man X-Mas Tree
	// Brown Snow Man 
	// Brown Connymannia 
	// Jessica Ice Fairy Doaboongs
	// Jessica Dancer Butterfly
	// Jessica Stewardess Close Attack(Punch)
	// Jessica Fire Fairy
	// Leonard Halloween  Ihave No Mouth and I Must Scream
	// Leonard Rudolph Devil Santa
	// Leonard Ribbon CEO
	// Leonard Bunny (Ddungddungshaka)
	// Leonard Arrow

	// Conny Cookie Flame Cute Cookie Devil
	////////////////////////////////////////////////////////////////////////

	//DashSkill, MagnetSkill, DestorySkill, GiantSkill, ChangeSkill, EffectObj, SpawnFx, FinishFx.	
	[HideInInspector] public TestSkillEffect testSkillEffect;

    protected override void Awake()
    {
		base.Awake();

		skillType = SkillType.None;
		listItemEventType.Add(SkillEventManager.SkillEventType.CharExplorerCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharFiremanCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharNutcrackerCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharBatgirlCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharArtemisCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharVikingBrown);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharSalaryBrown);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharSnowmanBrown);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharConymanniaBrown);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharIceJessica);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharFlamencoJessica);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharStewardessJessica);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharFlamefairyJessica);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharMexicanLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharRudolphLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharCeoLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharPierrotLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharCupidLeonard);

		listItemEventType.Add(SkillEventManager.SkillEventType.CharDevilCony);
		listItemEventType.Add (SkillEventManager.SkillEventType.TestDestroySkill3);

		// A reference set in the scene is kept; otherwise the first TestSkillEffect found in the
		// scene is used. Every later handler depends on one being found here.
		if(testSkillEffect == null){
			testSkillEffect = Object.FindObjectOfType<TestSkillEffect>();
		}
	}
	
	public override void Start(){
		base.Start();
		EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillState, OnCharSkillState);
	}
	
	public override void Update(){
		base.Update();
	}
	
	public override void OnDestroy(){
		base.OnDestroy();
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CharSkillState, OnCharSkillState);
	}
	
	public override void Initialize(){
		base.Initialize();
	}

	public override void Reset(){
	}
	
	public override void SkillEnable(float time = -1){
		base.SkillEnable(time);
	}

	public override void SkillDisable(){
		base.SkillDisable();
	}

	public override void CleanUp(){
		base.CleanUp();
	}
	
	protected override void ReceiveSkillEnable (SkillEventManager.SkillEventType type, params EventParam[] pars){
	}

	public void OnCharSkillState(EventManager.EVENTTYPE type, params EventParam[] pars){
		// The first parameter is an integer CharSkillState. States other than the three below are
		// ignored.
		CharSkillState state = (CharSkillState)pars[0].ival;
		switch(state){
		case CharSkillState.SkillEnable:
			testSkillEffect.SkillPreEffectRun();
			break;
		case CharSkillState.SkillOn:
			testSkillEffect.SkillMainEffectRun();
			RunEtcSkills();
			break;
		case CharSkillState.SkillOff:
			testSkillEffect.SkillFinishEffectRun();
			break;
		}
	}

	/// <summary>
	/// Raises one test event for each enabled flag, in the order dash, magnet, destroy, giant,
	/// change. Several can fire from one SkillOn.
	/// </summary>
	public void RunEtcSkills(){

		if(testSkillEffect.dashSkill){
			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TestDashSkill, PlayerController.Skill.Dispatch.EffectValue);
		}
		if(testSkillEffect.magnetSkill){
			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TestMagnetSkill, PlayerController.Skill.Dispatch.EffectValue);
		}
		//주의: while 문 사용 금지
		if(testSkillEffect.destroySkill){
			// Only one destroy variant fires: the wave type wins over the three-way type, and the
			// default destroy is used only when neither is set.
			if(testSkillEffect.destroyWaveType) {//한파 처럼 화면을 그대로 파괴
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TestDestroySkill2, PlayerController.Skill.Dispatch.EffectValue);
			} else if(testSkillEffect.destroy3WayType) {//xmas 타입
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TestDestroySkill3, PlayerController.Skill.Dispatch.EffectValue);
			} else {//부메랑, 토네이도, 장미
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TestDestroySkill, PlayerController.Skill.Dispatch.EffectValue);
			}
		}

		if(testSkillEffect.giantSkill){
			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TestGiantSkill, PlayerController.Skill.Dispatch.EffectValue);
		}

		if(testSkillEffect.changeSkill){
			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TestChangeSkill, PlayerController.Skill.Dispatch.EffectValue);
		}
	}
}
