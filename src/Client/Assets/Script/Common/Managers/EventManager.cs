using System;
using System.Collections.Generic;
using UnityEngine;

public class EventManager : GameObjectSingleton<EventManager>
{
    public delegate void EventDelegate( EVENTTYPE type, params EventParam[] pars );

    public enum EVENTTYPE
    {
        #region game
        ChangeCharacterMoveData = 0,                    // 세이브파일에 저장되어 있던 유니크스킬을 캐릭터에게 장착시킨다.
        ChangePlayMode = 1,                             // 플레이 가능한 상태로 바뀌었다(타이틀 FadeIn 종료)

        GameStart = 2,                                  // 게임이 시작되었다         
        GameOver = 3,                                   // 게임이 종료되었다          
        GamePause = 4,                                  // 게임이 정지되었다      
        GameRebirth = 5,                                // 부활 되었다      
        GameReadyToRelay = 6,                           // 골인 준비됨           
        GameResult = 7,                                 // 결과 데이터 전달 준비 완료         
        GameResultLevelUp = 8,                          // 레벨 업
        GameResultRankUp = 9,                           // 랭크 업            
        GameLoadDone = 10,                              // 인게임 씬 로딩 완료       

        GameBoss = 11,                                  // 보스 등장중(연출)      
        GameBossSally = 12,                             // 보스 출격    
        GameResume = 13,                                // 게임이 재개되었다      
        GamePauseEnable = 14,                           // 게임 정지를 사용할 수 있다.      
        GameBossOut = 15,                               // 보스퇴장(시나리오)       
        GameBossSkill = 16,                             // 보스 스킬 사용 타이밍           
        GameBossActive = 17,                            // 보스 이벤트 액티브
        GameBossPassive = 18,                           // 보스 이벤트 패시브

        GameConditionChange = 20,                        // 게임 컨디션 바뀜

        GameCounting = 21,                               // 게임 카운팅

        UpdateCoinCount = 26,                           // 동전 획득량 업데이트
        CatchCoin = 27,                                 // 동전을 획득했다
        CatchCapsule = 28,                              // 캡슐을 획득했다
        CatchCapsuleIngame = 29,                        // 캡슐을 획득했다(인게임 연출)
        CatchGold = 30,                                 // 금화를 획득했다
        CatchBonus = 31,                                // 보너스 코인을 획득했다
        VariousAction = 32,                             // 다양한 액션
        VariousDeath = 33,                              // 다양한 데스(유성 떨어질 때)

        RunWalkStep = 34,                               // 발소리 출력: 1 - 왼쪽, 2 - 오른쪽
        TurnCorner = 35,                                // 코너 회전


        // Character
        CancelCharSkill = 100,                          // 캐릭터 스킬 취소

        GetAllBonusList = 101,

        // Play
        OccurCombo = 1000,                              // 콤보를 50%의 확률로 발동
        StopComboSystem = 1001,                         // 콤보를 중지시킨다        
        AddComboPoint = 1003,                           // 콤보포인트         
        AddNPCKill = 1004,                              // 몬스터 힛(콤보)         
        AddMoveDistance = 1005,                         // 이동거리(콤보)          
        AddScore = 1006,                                // 스코어
        StopNearCombo = 1007,                           // 근접공격 제한시간           
        AddHealing = 1008,                              // 보스 체력 추가

        ChangeUserPoint = 1900,                         // 포인트 변화          
        ChangeUserGold = 1901,                          // 골드 변화
        AddObstacleKill = 1902,                         // NPC 장애물 무찌름
        AddItemGet = 1904,                              // 아이템 획득
        ComboPointView = 1906,                          // 콤보포인트 화면 출력 시작
        RunnerChanged = 1907,                           // 러너 변경

        // UI
        OnChangeUIState = 2000,                         // UI 이벤트
        OnChangeCharSizeUp = 2001,

        DrawCapsuleToUI = 2003,                         // 캡슐을 UI에 출력
        DrawKeyToUI = 2004,                             // 키를 UI에 출력

        FadeRequest = 2005,                             // 페이드를 요청
        FadeFinished = 2006,                            // 페이드 종료

        ToastUIShowRequest = 2002,                      // 토스트UI를 출력요청한다.                                

        TutorialStart = 2008,                           // 튜토리얼 시작
        TutorialEnd = 2009,                             // 튜토리얼 종료
        ToastUIShowAgain = 2010,                        // ToastUIShowRequest 이벤트와 대응

        ShowHUD = 2100,                                 // 카메라 어태치 완료, HUD 페이드 인 시작

        // Skill
        ChangeSkillLock = 3000,                         // 스킬 잠금 변경
        SkillConditionGauge = 3001,                     // 스킬 조건 충전 게이지 업데이트
        SkillProgressGauge = 3002,                      // 스킬 진행 게이지 업데이트
        SkillEnable = 3003,                             // 스킬 발동 가능
        SkillDisable = 3004,                            // 스킬 발동 불가
        CharSkillState = 3005,                          // 캐릭터 스킬 상태
        CharSkillType = 3006,                           // 캐릭터 스킬 유형
	SkillTimeChange = 3007,		// 스킬 시간 변경 이벤트 파라미터 - 증가:duration, 감소: -duration 
	CharSkillTimeChange = 3008,		//// 캐릭터 스킬 시간 변경 이벤트 파라미터 - 증가:duration, 감소: -duration
        SkillButtonPress = 3011,                        // 스킬 버튼 누름
        SkillButtonEnable = 3012,                       // 버튼 누른거 가능
        SkillConditionCheck = 3013,                     // 스킬 조건 체크
        SkillItemEquip = 3014,                          // 스킬 아이템 장착
        SkillPassiveEnable = 3015,                      // 스킬 패시브 사용 가능
	
        TrapEffectStart = 3020,                         // 트랩 이펙트 시작.            
        TrapEffectEnd = 3021,                           // 트랩 이펙트 종료.            
        SidespringEffectStart = 3022,                   // 사이드 스트링 이펙트 시작
        
        DpRateChange = 3101,                            // 배율배율 카운트가 바뀜
        DpRateChangeToUi = 3102,                        // DpRateChange 이벤트와 한 쌍
        CoinSpawnState = 3103,                          // 동전을 십원 또는 천원 스폰

        GiantMode = 4000,                               // 자이언트 모드
        GiantModeChange = 4001,                         // 자이언트 모드  일반모드(증가, 감사)

        // Boss
        BossFadeOutFinished = 10000,                    // 보스 씬 연출 종료
        BossHideTitle = 10001,                          // 보스 페이드 DeActive시 UiBossTitle의 상태변화 끔        
        BossShowInfo = 10002,                           // 보스 등장 UI       
        BossHpSet = 10004,                              // HP 설정        
        BossBattleTimer = 10005,                        // 보스전 타이머        
        BossClearFail = 10006,                          // 보스전 클리어/패배       
        BossHurryUp = 10007,                            // 보스전 카운트다운       
        BossShowTarget = 10010,                         // 스테레오 타겟 지정
        BossAttachCamera = 10011,                       // 보스 카메라 장착     
        BossDieAniFinish = 10012,                       // 보스 다이 애니메이션 종료    
        BossHpGaugeHide = 10013,                        // 보스 게이지 숨김

        BossStarPoint = 10014,                          // 보스 별 포인트
        BossAppearText = 10015,                         // 보스 등장 텍스쳐    

        // ObstacleController
        ExitObstacle = 15001,
        CrashObstacle = 15002,

        // MotionController
        PlayerAnim = 15003,
        PlayerJump = 15004,
        PlayerSlide = 15005,
        PlayerTilt = 15006,
        PlayerLanding = 15007,
        TiltLanding = 15008,

        PlayerRunEffectClear = 15009,

        // QuestMission
        MissionCountStart = 16000,                              // 미션 카운팅 시작
        MissionRunning = 16001,                                 // 미션 진행
        MissionFinished = 16002,                                // 미션 종료
        MissionRemove = 16003,                                  // 미션: 미션 리스트에서 미션 제거
        MissionExpire = 16004,                                  // 미션 만료


        // StageMission
        StagemissionRunning = 17001,
        StagemissionFinished = 17002,
        StagemissionGateFound = 17003,
        StagemissionExpire = 17004,                             // 스테이지 미션 실패: 제한시간 초과
        StagemissionReachFinish = 17005,                        // 스테이지 미션 실패: 포인트에 도달함.
        StagemissionMoveDiatance = 17006,                       // 스테이지 미션 실패: 목표거리까지 도달 못함.
        StagemissionStartItem = 17007,                          // 스테이지 미션 시작할 때 아이템 장착

        // Competition
        AddCompetitionCount = 18000,                            // 경쟁 모드 카운트 추가

        // UI Trigger
        GameStartUITriggerFinished = 20000,                       // GameStart 이벤트 UI 출력 끝남
        GameBossClearUITriggerFinished = 20001,                   // GameBossEnd 이벤트 UI 출력 끝남
        GameBossEnterUITriggerFinished = 20002,                   // GameBossEnter 이벤트 UI 출력 끝남
	ChangeCharacterMoveDataFinished = 20003,                 // 러너 변경 이벤트 UI 출력 끝남

        // Beginner in game
        BeginnerObstacleCrash = 21000,                  // 부딪침

        // Energy
        EnergyState = 22000,                            // 에너지가 존재한다
        EnergyDamaged = 22001,                          // 에너지 소모
        EnergyRecovered = 22002,                        // 에너지 회복
        EnergyFull = 22003,                             // 에너지가 최대치
        EnergyEmpty = 22004,                            // 에너지가 고갈됨
        EnergyRateChange = 22005,                       // 회복 비율 변경됨
        EnergyWarning = 22007,                          // 에너지 24%이하
        EnergyItemUp = 22008,                           // 힐 아이템 10% 증가
        EnergyWarningUpdate = 22009,                    // UI에 출력하기 위한 용도로 사용됨

        // Player
        PlayerGroundCollision = 23000,                  // 플레이어와 그라운드 충돌

	// Healing
	HealingItemSpawn = 24000,			// 힐 아이템 스폰
	HealingItemPosition = 24001,                   // 힐 아이템 스폰 위치 리서트

	// ThemeDistance
	ThemeDistanceReset = 25000,			// 이동 거리 리셋
	ThemeDistanceState = 25001,			// 이동 거리 상태
		
	// Rebirth
        GameRebirthCountRequest = 26000,         // 부활 카운트 출력 요청 시작
        GameRebirthCountFinished = 26001         // 부활 카운트 출력 끝남
        #endregion
    }

    // UI 이벤트
    public enum eToastView
    {
        NONE = -1,

        MISSION_CLEAR,                                   // 미션 클리어
        BEST_SCORE,                                             // 신기록
        QUEST_CLEAR,
        BOSSCAPSULE_VIEW,
        MISSION_NOTICS,
        TROPHY_CLEAR,                                         //트로피 클리어
        THEME_BEST_SCORE

    }

    private class EventComparer : IEqualityComparer<EVENTTYPE>
    {
        public EventComparer()
            : base()
        {

        }

        public bool Equals(EVENTTYPE t1, EVENTTYPE t2)
        {
            return t1 == t2;
        }

        public int GetHashCode(EVENTTYPE t)
        {
            return t.GetHashCode();
        }
    }

    private Dictionary<EVENTTYPE, EventDelegate> eventDelegates;

    public static void RegisterListener(EVENTTYPE type, EventDelegate listener)
    {
        if (_inst.eventDelegates.ContainsKey(type) && _inst.eventDelegates[type] != null)
        {
            if (Array.Exists(_inst.eventDelegates[type].GetInvocationList(), (p) => { return p.Equals(listener); }))
            {
                Debug.LogError("Already registered listener : " + listener.Method.ReflectedType.Name + "." + listener.Method.Name);
                return;
            }
            _inst.eventDelegates[type] += listener;
        }
        else
        {
            _inst.eventDelegates[type] = listener;
        }
    }

    public static void UnregisterListener(EVENTTYPE type, EventDelegate listener)
    {
        if (_inst == null)
            return;

        if (_inst.eventDelegates.ContainsKey(type))
        {
            _inst.eventDelegates[type] -= listener;

            if (_inst.eventDelegates[type] == null)
            {
                _inst.eventDelegates.Remove(type);
            }
        }
    }

    public static void UnregisterListener(EventDelegate listener)
    {
        if (_inst == null)
            return;

        EVENTTYPE[] keys = new EVENTTYPE[_inst.eventDelegates.Count];
        _inst.eventDelegates.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            _inst.eventDelegates[keys[i]] -= listener;
        }
    }

    public static void InvokeEvent(EVENTTYPE type, params EventParam[] pars)
    {
        if (_inst == null)
        {
            return;
        }

        if (_inst.eventDelegates.ContainsKey(type) && _inst.eventDelegates[type] != null)
        {
            _inst.eventDelegates[type](type, pars);
        }
    }

    #region implement abstract method

    protected override void OnAttached()
    {
        eventDelegates = new Dictionary<EVENTTYPE, EventDelegate>(new EventComparer());
    }
    #endregion
};

public struct EventParam
{
    public enum VarType
    {
        VT_null = 0x00,
        VT_bool = 0x01,
        VT_char = 0x02,
        VT_int = 0x03,
        VT_float = 0x04,
        VT_double = 0x05,
        VT_string = 0x06,
        VT_object = 0x07,
        VT_vector3 = 0x08
    }

    public VarType vt { get; private set; }
    private bool _bval;
    public bool bval
    {
        get { return _bval; }
        set
        {
            vt = VarType.VT_bool;
            _bval = value;
        }
    }

    private char _cval;
    public char cval
    {
        get { return _cval; }
        set
        {
            vt = VarType.VT_char;
            _cval = value;
        }
    }

    private int _ival;
    public int ival
    {
        get { return _ival; }
        set
        {
            vt = VarType.VT_int;
            _ival = value;
        }
    }

    private double _dval;
    public float fval
    {
        get { return (float)_dval; }
        set
        {
            vt = VarType.VT_float;
            _dval = value;
        }
    }

    public double dval
    {
        get { return _dval; }
        set
        {
            vt = VarType.VT_double;
            _dval = value;
        }
    }


    private string _strval;
    public string strval
    {
        get { return _strval; }
        set
        {
            vt = VarType.VT_string;
            _strval = value;
        }
    }

    private object _oval;
    public object oval
    {
        get { return _oval; }
        set
        {
            vt = VarType.VT_object;
            _oval = value;
        }
    }

    public T GetObject<T>()
    {
        return (T)_oval;
    }

    private Vector3 _vec3;
    public Vector3 vec3
    {
        get{return _vec3;}
        set
        {
            vt = VarType.VT_vector3;
            _vec3 = value;
        }
    }

    public static implicit operator EventParam(bool v) {
        return new EventParam(v);
    }
    public static implicit operator EventParam(char v) {
        return new EventParam(v);
    }
    public static implicit operator EventParam(int v) {
        return new EventParam(v);
    }
    public static implicit operator EventParam(float v) {
        return new EventParam(v);
    }
    public static implicit operator EventParam(double v) {
        return new EventParam(v);
    }
    public static implicit operator EventParam(string v) {
        return new EventParam(v);
    }
    public static implicit operator EventParam(Vector3 v) {
        return new EventParam(v);
    }

    public EventParam(bool v) : this() {
        bval = v;
    }
    public EventParam(char v) : this() {
        cval = v;
    }
    public EventParam(int v) : this() {
        ival = v;
    }
    public EventParam(float v) : this() {
        fval = v;
    }
    public EventParam(double v) : this() {
        dval = v;
    }
    public EventParam(string v) : this() {
        strval = v;
    }
    public EventParam(object v) : this() {
        oval = v;
    }
    public EventParam(UnityEngine.Component v) : this() {
        oval = v;
    }
    public EventParam(Vector3 v) : this() {
        vec3 = v;
    }
};
