/*
 * Drives the in-game tutorial popup as a single shared instance. ShowPop makes sure an instance
 * exists, then Show stores the event data and callback and runs SetData. SetData builds the screen
 * in a fixed order: focus guide, tilt, swipe guide, then the typed message. It can also pause
 * gameplay and listen for swipes. Every way of closing (next button, background touch, matching
 * swipe, tilt timer, auto-hide timer) goes through Hide. When the hide tween ends, OnCompleteHide
 * resets the widgets, restores play, runs the gameplay action for the swipe and then calls the
 * caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
 
/// <summary>
/// 튜토리얼 Script
/// </summary>
public class IUTutorialPop : UEPopup
{
   
    /// <summary>
    /// Time scale passed to InGameManager while a pausing tutorial is shown. OnCompleteHide
    /// restores NORMAL_TIME_SCALE. Frame-based waits (yield null, realtime checks) still advance at
    /// this scale.
    /// </summary>
    private const float PAUSE_TIME_SCALE = 0.0000000001f;
    private const float NORMAL_TIME_SCALE = 1f;
    /// <summary>
    /// Default tween length for Hide, used by every close path that does not pass its own value.
    /// </summary>
    private const float HIDE_DURATION = 0.6f;
    /// <summary>
    /// Lines of localized text typed per page. ShowText splits longer messages into pages of this
    /// size.
    /// </summary>
    private const int MAX_MESSAGE_LINE = 5;
    /// <summary>
    /// SetMessageOffsetY subtracts this from the computed y, and uses MESSAGE_OFFSET_X as the fixed
    /// x of the text.
    /// </summary>
    private const float MESSAGE_OFFSET_Y = 4;
    private const float MESSAGE_OFFSET_X = 35;
    /// <summary>
    /// ShowMessage uses this size when the preferred language is Japanese and FONTSIZE_ELSE for
    /// every other language.
    /// </summary>
    private const int FONTSIZE_JA = 22;
    private const int FONTSIZE_ELSE = 24;

    /// <summary>
    /// Set by SetInit and cleared in OnDestroy, so the next ShowPop after destruction finds or
    /// creates a fresh popup.
    /// </summary>
    private static IUTutorialPop instance;

    /// <summary>
    /// Signature of the callback invoked at the very end of OnCompleteHide, after the gameplay
    /// action in OnCompleteEvent.
    /// </summary>
    public delegate void OnComplete(); 
    /// <summary>
    /// Event data for the popup now on screen. Show replaces it on every call, and OnCompleteHide
    /// reads it again after the tween.
    /// </summary>
    private IUTutorialEventData data;
    /// <summary>
    /// Replaced by each Show call, so a Show issued while already showing drops the earlier
    /// callback.
    /// </summary>
    private OnComplete onComplete;

    //입력 막기 백그라운드 
    [SerializeField] private GameObject fullBackground;
    /// <summary>
    /// Top, bottom, full and focus backgrounds are kept mutually exclusive by SetBackground.
    /// touchExitBackground is toggled separately on each SetBackground call.
    /// </summary>
    [SerializeField] private GameObject topBackground;
    [SerializeField] private GameObject bottomBackground;
    [SerializeField] private GameObject focusBackground;
    [SerializeField] private GameObject touchExitBackground;

    //툴팁
    [SerializeField] private GameObject message;
    /// <summary>
    /// Must carry a Typewriter component; Hide, OnClickBackground, PlayTypewriter and OnEventPause
    /// all fetch it.
    /// </summary>
    [SerializeField] private Text messageText;

    //next버튼
    [SerializeField] private GameObject nextButton;

    //틸트 
    [SerializeField] private GameObject tilt;

    //스와이프 가이드
    [SerializeField] private GameObject drag;
    /// <summary>
    /// Rotated and offset by ShowDrag per swipe direction, and animated with its STweenPositionY.
    /// </summary>
    [SerializeField] private GameObject dragHandImage;

    //포커스영역 가이드
    [SerializeField] private GameObject focusArrow;

    //터치 
    [SerializeField] private GameObject touch;

    //쿠루루
    [SerializeField] private GameObject kuru;

    //스페셜 아이템
    [SerializeField] private Image speicalItem;

    //캐릭터
    [SerializeField] private Transform chaParentTransform;
    /// <summary>
    /// Instantiated once by LoadCharacter under chaParentTransform; the instance is kept in
    /// characterInstance.
    /// </summary>
    [SerializeField] private GameObject charPrefab;

    //포커스 백그라운드
    [Header("Focus Background")]
    [SerializeField] private GameObject hpFocus;
    /// <summary>
    /// Each UI guide case in ShowUIGuide shows at most one of these six and hides the rest.
    /// </summary>
    [SerializeField] private GameObject skillFocus;
    [SerializeField] private GameObject scoreFocus;
    [SerializeField] private GameObject distanceFocus;
    [SerializeField] private GameObject capsuleFocus;
    [SerializeField] private GameObject rankingFocus;

    //포커스 표시 위치
    [Header("Focus Arrow Position")]
    [SerializeField] private Transform hpArrowTransform;
    /// <summary>
    /// Parents for focusArrow; only the HP and CAPSULE guides reparent the arrow.
    /// </summary>
    [SerializeField] private Transform capsuleArrowTransform;

    //톨팁 위치
    [Header("Tooltip Position")]
    [SerializeField] private Transform topMessageTransform;
    /// <summary>
    /// Anchors the message is reparented under, picked from data.tooltipPosition in ShowMessage.
    /// </summary>
    [SerializeField] private Transform centerMessageTransform;
    [SerializeField] private Transform bottomMessageTransform;

    //드래그 핸드 이미지 위치
    [Header("Drag Hand OffSet")]
    [SerializeField] private float verticalDragHandOffset;
    /// <summary>
    /// Distance along local x that ShowDrag places the hand at: vertical swipes use the first
    /// value, horizontal swipes the second, negated for Down and Left.
    /// </summary>
    [SerializeField] private float horizontalDragHandOffset;

    //특수아이템 스프라이트 설정
    [Header("SpeicailItem Sprite")]
    [SerializeField] private SpecialItemImage[] specialItemSprites;
    /// <summary>
    /// Inspector entry pairing an item type with the sprite GetSpecialItemSprite assigns for it.
    /// </summary>
    [Serializable]
    public struct SpecialItemImage
    {
        public SpecialItemType type;
        public Sprite sprite;
    }
    /// <summary>
    /// Item types selectable by the SEPCIAL_ITEM_* UI guides; values start at 0.
    /// </summary>
    public enum SpecialItemType
    {
        MELON = 0,
        SWITCH,
        CLOCK,
        FIREWORK,
        CANDY
    }

    /// <summary>
    /// Created lazily by LoadCharacter and reused across tutorials. Init shows it and Hide hides
    /// it.
    /// </summary>
    private GameObject characterInstance;

    /// <summary>
    /// Layout of the input-blocking background. None is also the default value of backgroundType.
    /// </summary>
    private enum BackgroundType
    {
        None,
        Full,
        Focus,
        Top,
        Bottom,
    }
    /// <summary>
    /// Last layout applied by SetBackground, used to skip re-applying the same layout. ShowMessage
    /// also reads it to avoid overriding Full or Focus with Top or Bottom.
    /// </summary>
    private BackgroundType backgroundType;

    /// <summary>
    /// Instance 선언
    /// </summary>
    public static void SetInit()
    {
        // Once cached, later calls do nothing, so the find-or-create below runs at most once per
        // instance lifetime.
        if (instance != null)
            return;

        // FindObjectOfType only searches active objects; when none is found, the popup is
        // instantiated from the UI manager.
        instance = (IUTutorialPop)FindObjectOfType(typeof(IUTutorialPop));
        if (instance == null)
        {
            instance = LRUIManager.GetInstantiateComponent<IUTutorialPop>(UIComponents.INGAME_COMMON_TUTORIAL);
        }
        // Starts hidden; it becomes visible through the Show path.
        instance.gameObject.SetActive(false);

    }

    /// <summary>
    /// 튜토리얼 호출 
    /// </summary>
    /// <param name="data"></param>
    /// <param name="onComplete"></param>
    public static void ShowPop(IUTutorialEventData data, OnComplete onComplete = null)
    {   
        // Ensures the instance exists before delegating, so callers never touch the static field
        // directly.
        SetInit();
        instance.Show(data, onComplete);
    }

    /// <summary>
    /// Always false, so the popup declines close requests that go through this property; it closes
    /// only through its own Hide paths.
    /// </summary>
    public override bool Closeable
    {
        get
        {
            return false;
        }
    }

    public void Show(IUTutorialEventData data, OnComplete onComplete)
    {      
        // Checks the static instance, which is this object when reached through ShowPop. The open
        // tween runs only when not already showing, so a second call while visible swaps the
        // content without re-tweening.
        if (!instance.showing)
        {
            base.Show(DEFAULT_TWEEN_DURATION, false);
        }

        this.data = data;
        this.onComplete = onComplete;

        // Runs before the pause below, so the message coroutine starts before time scale drops.
        // Its per-frame and realtime waits keep it running regardless.
        SetData();

        // Pausing sets the play state, drops time scale and raises GamePauseEnable with false.
        // OnCompleteHide reverses all three when data.isPuase is true.
        if (this.data.isPuase)
        {
            InGameManager.SetPlayStatePause();
            InGameManager.SetTimeScale(PAUSE_TIME_SCALE);
            EventManager.InvokeEvent(EventManager.EVENTTYPE.GamePauseEnable, new EventParam(false));
        }

        if (this.data.swipeGuide != TutorialEnum.SWIPEGUIDE.None)
        {
            // Subscription is only made for tutorials with a swipe guide. OnCompleteHide removes
            // it under the same condition.
            SwipeSensor.Instance.OnSwipe += OnSwipe;
            // Sets the sensor's sensitiveness from the rush values while the swipe guide is
            // active.
            SwipeSensor.Instance.sensitiveness = LineRushValues.GetRushValue().swipeValue;
        }

    }

    public void Hide(float tweenDuration = HIDE_DURATION)
    {
        // Guards against repeated closes, for example a swipe and an auto-hide timer firing
        // together.
        if (!showing)
            return;

        // Stops an unfinished typing effect so text does not keep appearing during the hide tween.
        Typewriter tw = messageText.GetComponent<Typewriter>();
        if (tw.IsInProgress)
        {
            tw.Pause();
        }

        base.Hide(tweenDuration, false);
        // The character is hidden here; Init shows it again once the hide completes.
        SetHide(characterInstance);
    }

    protected override void OnCompleteShow(object[] onCompleteParms = null)
    {
        base.OnCompleteShow();

        // With sound effects on and a pausing tutorial, looped non-BGM audio objects are paused
        // once the show tween ends. OnCompleteHide unpauses paused non-BGM objects.
        if (SoundManager.Instance.IsEffectPlay)
        {
            if (data != null)
            {
                if (data.isPuase)
                {
                    AudioObject[] audioObjects = FindObjectsOfType<AudioObject>();
                    foreach (AudioObject ao in audioObjects)
                    {
                        // Objects in the two BGM categories are skipped, so music keeps playing
                        // through the tutorial.
                        if (!ao.category.Name.Equals("BGM") && !ao.category.Name.Equals("InGameCommon_BGM"))
                        {
                            // Only the two loop modes are paused; one-shot sounds are left to
                            // finish.
                            if (ao.audioItem.Loop == AudioItem.LoopMode.LoopSequence || ao.audioItem.Loop == AudioItem.LoopMode.LoopSubitem)
                            {
                                ao.Pause();
                            }
                        }
                    }
                }
            }
        }
    }

    protected override void OnCompleteHide(object[] onCompleteParms = null)
    {
        // Flag read outside this method, set before any teardown work.
        completeHide = true;

        gameObject.SetActive(false);
        // Resets every widget and background to the hidden state so the next Show starts clean.
        Init();
        
        // data is read here without a null check, so it must be set by a prior Show.
        if (data.isPuase)
        {
            InGameManager.SetPlayStatePlaying();
            InGameManager.SetTimeScale(NORMAL_TIME_SCALE);
            EventManager.InvokeEvent(EventManager.EVENTTYPE.GamePauseEnable, new EventParam(true));
        }

        if (data.swipeGuide != TutorialEnum.SWIPEGUIDE.None)
            SwipeSensor.Instance.OnSwipe -= OnSwipe;

        // The gameplay action for the guide runs before the caller's callback, so the callback
        // sees the player already jumping, sliding or changing lane.
        OnCompleteEvent();

        if (onComplete != null)
            onComplete();

        if (SoundManager.Instance.IsEffectPlay)
        {
            if (data != null)
            {
                if (data.isPuase)
                {
                    // Unpauses every paused object outside the BGM categories, whether or not
                    // OnCompleteShow paused it.
                    AudioObject[] audioObjects = FindObjectsOfType<AudioObject>();
                    foreach (AudioObject ao in audioObjects)
                    {
                        if (!ao.category.Name.Equals("BGM") && !ao.category.Name.Equals("InGameCommon_BGM"))
                        {
                            if (ao.IsPaused())
                            {
                                ao.Unpause();
                            }
                        }
                    }
                }
            }
        }
    }

    public void Awake()
    {
        // Hides all widgets and creates the character as soon as the object awakes.
        Init();
    }

    protected override void Start()
    {       
        // Pause and resume share one handler, which switches on the event type.
        EventManager.RegisterListener(EventManager.EVENTTYPE.GamePause, OnEventPause);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResume, OnEventPause);
    }

    public void OnDestroy()
    {
        // Clearing the static lets SetInit find or create a replacement later.
        instance = null;
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GamePause, OnEventPause);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResume, OnEventPause);
    }  

    /// <summary>
    /// 다음 버튼 이벤트 
    /// </summary>
    public void OnClickClose()
    {
        // Ignores clicks during or after a hide.
        if (!showing)
            return;

        SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_ui_button));

        Hide(HIDE_DURATION);
    }

    /// <summary>
    /// 화면 터치 이벤트 
    /// </summary>
    public void OnClickBackground()
    {
        if (!showing)
            return;

        Typewriter tw = messageText.GetComponent<Typewriter>();
        // A background touch closes only tutorials marked isTouchExit, and only after typing ends.
        // A touch while text is still appearing does nothing.
        if (data.isTouchExit && !tw.IsInProgress)
        {
            SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_ui_button));
            Hide(HIDE_DURATION);
        }
    }

    /// <summary>
    /// 초기 상태 
    /// </summary>
    void Init()
    {    
        // Hides every optional widget, and SetBackground(None) clears the layout so each Show
        // enables only what its data asks for.
        SetHide(message);
        SetHide(tilt);
        SetHide(drag);
        SetHide(focusArrow);
        SetHide(touch);
        SetHide(kuru);
        SetHide(speicalItem.gameObject);        
        SetBackground(BackgroundType.None);

        // Creates the character on the first call only; later calls just reactivate it.
        LoadCharacter();
        SetShow(characterInstance);
    }

    /// <summary>
    /// 튜토리얼 컴포넌트 셋팅 
    /// </summary>
    void SetData()
    {
        if (data == null)
        {
            Hide(HIDE_DURATION);
        }

        // Order matters: ShowUIGuide, ShowTilt and ShowDrag may choose Full or Focus backgrounds,
        // which ShowMessage then keeps instead of switching to Top or Bottom.
        ShowUIGuide();
        ShowTilt();
        ShowDrag();
        ShowMessage();

        //자동으로 화면 닫는 시간이 있다면
        if (data.autoHideTime > 0f)
        {
            // SetHideTime waits with WaitForSeconds, which counts scaled time, so under
            // PAUSE_TIME_SCALE the wait advances very slowly.
            StartCoroutine(SetHideTime());
        }
    }

    /// <summary>
    /// 스와이프 이벤트 
    /// </summary>
    /// <param name="dir"></param>
    void OnSwipe(SwipeSensor.SwipeDirection dir)
    {
        if (!showing)
            return; 

        // Only a swipe in the guided direction closes the popup; other directions and unguided
        // tutorials are ignored. The matching player move runs later in OnCompleteEvent.
        switch (data.swipeGuide)
        {
            case TutorialEnum.SWIPEGUIDE.Down:
                if (dir == SwipeSensor.SwipeDirection.Down)
                    Hide();
                break;
            case TutorialEnum.SWIPEGUIDE.Up:
                if (dir == SwipeSensor.SwipeDirection.Up)
                    Hide();
                break;
            case TutorialEnum.SWIPEGUIDE.Left:
                if (dir == SwipeSensor.SwipeDirection.Left)
                    Hide();
                break;
            case TutorialEnum.SWIPEGUIDE.Right:
                if (dir == SwipeSensor.SwipeDirection.Right)
                    Hide();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Background Object ================================
    /// </summary>
    void SetBackground(BackgroundType type)
    {  
        if (data != null)
        {
            // The touch-exit blocker shows when the tutorial does not use the skill touch and
            // either pauses or closes on touch. Example: isTouch false, isPuase true gives shown.
            // This check runs on every call, before the early return below.
            if (!data.isTouch && (data.isPuase || data.isTouchExit))
            {
                SetShow(touchExitBackground);
            }
            else
            {
                SetHide(touchExitBackground);
            }
        }

        // Skips re-toggling when the layout is unchanged, which also stops ShowMessage from
        // re-applying Top or Bottom repeatedly.
        if (backgroundType == type)
            return;

        backgroundType = type;

        switch (type)
        {
            case BackgroundType.None:
                SetHide(fullBackground);
                SetHide(topBackground);
                SetHide(bottomBackground);
                SetHide(focusBackground);
                break;
            case BackgroundType.Full:
                SetShow(fullBackground);
                SetHide(topBackground);
                SetHide(bottomBackground);
                SetHide(focusBackground);
                break;
            case BackgroundType.Focus:
                SetHide(fullBackground);
                SetHide(topBackground);
                SetHide(bottomBackground);
                SetShow(focusBackground);
                break;
            case BackgroundType.Top:
                SetHide(fullBackground);
                SetShow(topBackground);
                SetHide(bottomBackground);
                SetHide(focusBackground);
                break;
            case BackgroundType.Bottom:
                SetHide(fullBackground);
                SetHide(topBackground);
                SetShow(bottomBackground);
                SetHide(focusBackground);
                break;
        }
    }

    /// <summary>
    /// Message Object ================================= 
    /// </summary>
    void ShowMessage()
    {
        // No message: the tooltip stays hidden and the character animation, typing and next button
        // are all skipped.
        if (data.message == LRLanguage.IUTutorialTextType.TUTORIAL_IU_TEXT_NONE)
        {
            SetHide(message);
            return;
        }

        if(MUPreference.GetLanguage() == LRLanguageCode.JA)
        {
            messageText.fontSize = FONTSIZE_JA;
        }
        else
        {
            messageText.fontSize = FONTSIZE_ELSE;
        }

        // Defaults to the top anchor; unmatched positions keep it.
        Transform tooltipPos = topMessageTransform;
        switch (data.tooltipPosition)
        {
            case TutorialEnum.POSITION.Top:
                tooltipPos = topMessageTransform;
                // Top and Bottom tooltips add a matching partial background unless an earlier step
                // already chose Full or Focus. Middle leaves the background untouched.
                if (backgroundType != BackgroundType.Full && backgroundType != BackgroundType.Focus)
                {
                    SetBackground(BackgroundType.Top);
                }
                break;
            case TutorialEnum.POSITION.Middle:
                tooltipPos = centerMessageTransform;      
                break;
            case TutorialEnum.POSITION.Bottom:
                tooltipPos = bottomMessageTransform;
                if (backgroundType != BackgroundType.Full && backgroundType != BackgroundType.Focus)
                {
                    SetBackground(BackgroundType.Bottom);
                }
                break;
        }

        // Passing false keeps the message's local offsets relative to the new anchor instead of
        // preserving its world position.
        message.transform.SetParent(tooltipPos, false);

        // The dialogue sound plays only when the bubble was hidden and the character is not
        // entering, because Enter plays its own voice in PlayCharacter.
        if (!message.activeSelf && data.state != TutorialEnum.CHARSTATE.Enter)
            SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_ui_dialogue));

        SetShow(message);
        // The next button stays hidden until ShowText finishes every page.
        SetHide(nextButton);

        PlayCharacter(data.state);

        StartCoroutine(ShowText());
    }
    IEnumerator ShowText()
    {
        // Split always yields at least one element, so lineLength is at least 1.
        string[] messages = LRLocalize.GetText(data.message).Split('\n');
        int lineLength = messages.Length;
        
        for (int i = 0; i <= (lineLength - 1)  / MAX_MESSAGE_LINE; i++)
        {         
            int start = i * MAX_MESSAGE_LINE;
            int end = Mathf.Min(messages.Length, (i + 1) * MAX_MESSAGE_LINE);           

            //메시지 갯수에 맞게 Offset 조정 
            SetMessageOffsetY((end - start));

            // Waits for the typewriter to finish this page before moving to the next.
            yield return StartCoroutine(PlayTypewriter(GetMessage(messages, start, end)));

            if (i < ((lineLength -1) / MAX_MESSAGE_LINE) -1)            
                yield return StartCoroutine(WaitForRealSeconds(0.5f));
        }

        // Only touch-exit tutorials get a next button; other tutorials close by swipe, tilt timer
        // or auto-hide.
        if (data.isTouchExit)
        {
            SetShow(nextButton);
        }

        yield break;
        
    }

    /// <summary>
    /// MessageLineness의 Offset 조정 
    /// </summary>
    /// <param name="lineLength"></param>
    void SetMessageOffsetY(int lineLength)
    {
        // Moves the text down so a short page sits near the bubble's centre instead of the top. y
        // = -(height / 2 * (5 - n) / 5) - 4. Example: height 200 and n = 2 gives -(100 * 3 / 5) -
        // 4 = -64, while a full 5-line page gives -4.
        float height = messageText.rectTransform.rect.height;

        //높이값/2 * (메시지라인수-5)/5

        float a = height / 2 * (MAX_MESSAGE_LINE - lineLength) / MAX_MESSAGE_LINE * -1;
        float y = a-(MESSAGE_OFFSET_Y);
        messageText.rectTransform.anchoredPosition = new Vector3(MESSAGE_OFFSET_X, y, messageText.rectTransform.position.z);
    }
    string GetMessage(string[] messages, int start, int end)
    {
        // Joins lines start to end - 1, adding a newline after every line including the last.
        // Example: ["a", "b"] with 0 and 2 gives "a\nb\n".
        StringBuilder builder = new StringBuilder();
        for (int i = start; i < end; i++)
        {
            builder.Append(messages[i]);
            if (end > i)
            {
                builder.Append("\n");
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// 타이핑 연출 
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    IEnumerator PlayTypewriter(string message)
    {
        // Starts display mode and then polls each frame. Frame yields still advance under the
        // near-zero time scale.
        Typewriter tw = messageText.GetComponent<Typewriter>();
        tw.BeginDisplayMode(message);
        while (tw.IsInProgress)
        {
            yield return null;
        }
    }

    /// <summary>
    /// 메시지를 끊어주기 위해서 Wait 시간준다
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    IEnumerator WaitForRealSeconds(float seconds)
    {
        // Uses realtimeSinceStartup, which ignores Time.timeScale, so the pause between pages
        // still elapses while gameplay is paused.
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < seconds)
        {
            yield return null;
        }
    }

    /// <summary>
    /// The parameter hides Component.gameObject. SetActive is called only when the state actually
    /// changes.
    /// </summary>
    void SetShow(GameObject gameObject)
    {
        if (gameObject.activeSelf == false)
            gameObject.SetActive(true);
    }

    void SetHide(GameObject gameObject)
    {
        if (gameObject.activeSelf == true)
            gameObject.SetActive(false);
    }

    /// <summary>
    /// Tilt Object =================================
    /// </summary>
    void ShowTilt()
    {
        if (data.isTilt == false)
            return;

        // Tilt guides block the whole screen and play the rotation tween.
        SetBackground(BackgroundType.Full);

        SetShow(tilt);
        tilt.GetComponent<STweenRotate>().Begin();
        // Non-pausing tilt tutorials close themselves through Invoke after 1.6 seconds, which
        // Unity counts in scaled time. Pausing ones rely on the other close paths.
        if(!data.isPuase)
            Invoke("OnTiltComplete", 1.6f);
    }

    void OnTiltComplete()
    {
        // Stops the rotation before closing so the tween does not keep running on a hidden object.
        tilt.GetComponent<STweenRotate>().Stop();
        Hide();
    }

    /// <summary>
    /// Drag Object =================================
    /// </summary>
    void ShowDrag()
    {
        if (data.swipeGuide == TutorialEnum.SWIPEGUIDE.None)
            return;

        // Swipe guides block the whole screen; the swipe itself still reaches SwipeSensor.
        SetBackground(BackgroundType.Full);

        Quaternion dragQuat = Quaternion.identity;
        Quaternion dragTextQuat = Quaternion.identity;
        Vector3 dragTextPos = Vector3.zero;

        // The arrow rotates to the swipe direction, and the hand gets its own rotation and an
        // offset on local x. Example: Left rotates the arrow by 90 and the hand by 270, and places
        // the hand at -horizontalDragHandOffset.
        switch (data.swipeGuide)
        {
            case TutorialEnum.SWIPEGUIDE.Up:
                dragQuat = Quaternion.identity;
                dragTextQuat = Quaternion.identity;
                dragTextPos = Vector3.right * verticalDragHandOffset;
                break;
            case TutorialEnum.SWIPEGUIDE.Down:
                dragQuat = Quaternion.Euler(0, 0, 180);
                dragTextQuat = Quaternion.Euler(0, 0, 180);
                dragTextPos = Vector3.right * verticalDragHandOffset * -1;
                break;
            case TutorialEnum.SWIPEGUIDE.Left:
                dragQuat = Quaternion.Euler(0, 0, 90);
                dragTextQuat = Quaternion.Euler(0, 0, 270);
                dragTextPos = Vector3.right * horizontalDragHandOffset * -1;
                break;
            case TutorialEnum.SWIPEGUIDE.Right:
                dragQuat = Quaternion.Euler(0, 0, 270);
                dragTextQuat = Quaternion.Euler(0, 0, 90);
                dragTextPos = Vector3.right * horizontalDragHandOffset;
                break;
        }

        drag.transform.localRotation = dragQuat;
        dragHandImage.transform.localRotation = dragTextQuat;
        dragHandImage.transform.localPosition = dragTextPos;

        SetShow(drag);
        dragHandImage.GetComponent<STweenPositionY>().Begin();
    }

    /// <summary>
    /// UI Guide Focus Object  =================================
    /// </summary>
    void ShowUIGuide()
    {
        if(data.uiGuide == TutorialEnum.UIGUIDE.None)
        {
            return;
        }

        // Focus cases show one highlight and hide the others. KURU and the special-item cases
        // leave the highlights as they were and use a full background instead.
        switch (data.uiGuide)
        {
            case TutorialEnum.UIGUIDE.HP:
                SetShow(hpFocus);
                SetHide(skillFocus);
                SetHide(scoreFocus);
                SetHide(distanceFocus);
                SetHide(capsuleFocus);
                SetHide(rankingFocus);

                SetBackground(BackgroundType.Focus);
                // The arrow is reparented with local offsets kept, so it points at the HP anchor.
                focusArrow.transform.SetParent(hpArrowTransform, false);
                SetShow(focusArrow);
                break;

            case TutorialEnum.UIGUIDE.SKILL_ICON:
                SetHide(hpFocus);
                SetShow(skillFocus);
                SetHide(scoreFocus);
                SetHide(distanceFocus);
                SetHide(capsuleFocus);
                SetHide(rankingFocus);

                SetBackground(BackgroundType.Focus);
                // The touch hint appears only for skill tutorials flagged isTouch; that same flag
                // makes OnCompleteEvent raise SkillButtonPress.
                if (data.isTouch)
                {
                    SetShow(touch);
                }
                break;

            case TutorialEnum.UIGUIDE.KURU:
                SetBackground(BackgroundType.Full);
                SetShow(kuru);               
                break;

            case TutorialEnum.UIGUIDE.CAPSULE:
                SetHide(hpFocus);
                SetHide(skillFocus);
                SetHide(scoreFocus);
                SetHide(distanceFocus);
                SetShow(capsuleFocus);
                SetHide(rankingFocus);

                SetBackground(BackgroundType.Focus);
                focusArrow.transform.SetParent(capsuleArrowTransform, false);
                SetShow(focusArrow);
                break;

            case TutorialEnum.UIGUIDE.SCORE:
                SetHide(hpFocus);
                SetHide(skillFocus);
                SetShow(scoreFocus);
                SetHide(distanceFocus);
                SetHide(capsuleFocus);
                SetHide(rankingFocus);

                SetBackground(BackgroundType.Focus);
                break;

            case TutorialEnum.UIGUIDE.STAGE_DISTANCE:
                SetHide(hpFocus);
                SetHide(skillFocus);
                SetHide(scoreFocus);
                SetShow(distanceFocus);
                SetHide(capsuleFocus);
                SetHide(rankingFocus);

                SetBackground(BackgroundType.Focus);
                break;

            case TutorialEnum.UIGUIDE.RANKING:
                SetHide(hpFocus);
                SetHide(skillFocus);
                SetHide(scoreFocus);
                SetHide(distanceFocus);
                SetHide(capsuleFocus);
                SetShow(rankingFocus);

                SetBackground(BackgroundType.Focus);

                // Expects a score HUD component in the scene and asks it to display its ranking
                // while that area is highlighted.
                IUHUDBasicScoreCapsuleUser comp = FindObjectOfType<IUHUDBasicScoreCapsuleUser>();
                comp.ShowRanking();
                break;

               
            //스페셜 아이템 (rank 순)listup
            case TutorialEnum.UIGUIDE.SEPCIAL_ITEM_MELON:
                SetBackground(BackgroundType.Full);
                GetSpecialItemSprite(SpecialItemType.MELON, speicalItem);
                SetShow(speicalItem.gameObject);
                break;

            case TutorialEnum.UIGUIDE.SEPCIAL_ITEM_SWITCH:
                SetBackground(BackgroundType.Full);
                GetSpecialItemSprite(SpecialItemType.SWITCH, speicalItem);
                SetShow(speicalItem.gameObject);
                break;

            case TutorialEnum.UIGUIDE.SEPCIAL_ITEM_CLOCK:
                SetBackground(BackgroundType.Full);
                GetSpecialItemSprite(SpecialItemType.CLOCK, speicalItem);
                SetShow(speicalItem.gameObject);
                break;

            case TutorialEnum.UIGUIDE.SEPCIAL_ITEM_FIREWOR:
                SetBackground(BackgroundType.Full);
                GetSpecialItemSprite(SpecialItemType.FIREWORK, speicalItem);
                SetShow(speicalItem.gameObject);
                break;

            case TutorialEnum.UIGUIDE.SEPCIAL_ITEM_CANDY:
                SetBackground(BackgroundType.Full);
                GetSpecialItemSprite(SpecialItemType.CANDY, speicalItem);
                SetShow(speicalItem.gameObject);
                break;
        }

    }

    /// <summary>
    /// 자동으로 종료하는 시간 
    /// </summary>
    public IEnumerator SetHideTime()
    {
        // Auto-hide path. Hide does nothing if the popup was already closed another way.
        yield return new WaitForSeconds(data.autoHideTime);
        Hide(HIDE_DURATION);
    }

    /// <summary>
    /// 끝났을때 이벤트 별도 호출 
    /// </summary>
    public void OnCompleteEvent()
    {
        // Swipe tutorials replay the guided move once the popup is gone: Down slides, Up jumps,
        // Right and Left change lane by +1 and -1.
        switch (data.swipeGuide)
        {
            case TutorialEnum.SWIPEGUIDE.Down:
                PlayerController.RunCtrl.Slide();
                break;
            case TutorialEnum.SWIPEGUIDE.Up:
                PlayerController.JumpCtrl.Jump(false);
                break;
            case TutorialEnum.SWIPEGUIDE.Right:
                PlayerController.RunCtrl.ChangeLaneRelative(1, PlayerRunController.LaneChangeType.AnimToPos);
                break;
            case TutorialEnum.SWIPEGUIDE.Left:
                PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.AnimToPos);
                break;
            default:
                // Only tutorials without a swipe guide reach this branch, so only they raise the
                // skill press and record completion here.
                if (data.isTouch) EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonPress);

                if (data.type != LRTutorialType.NONE)
                {
                    LRTutorialManager.DoneTutorial(data.type);
                    IUTutorialManager.GetInstance().IS_DONE = true;
                }
                break;
        }
    }

    /// <summary>
    /// 캐릭터 불러오기 및 초기화 
    /// </summary>
    void LoadCharacter()
    {
        // Keeps a single character instance for the popup's lifetime.
        if (characterInstance != null) return;

        characterInstance = Instantiate(charPrefab) as GameObject;
        // Setting parent keeps the world transform, so the local position, scale and rotation are
        // reset right after to sit exactly on the anchor.
        characterInstance.transform.parent = chaParentTransform;
        characterInstance.transform.localPosition = Vector3.zero;
        characterInstance.transform.localScale = Vector3.one;
        characterInstance.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// 캐릭터 애니메이션 
    /// </summary>
    private void PlayCharacter(TutorialEnum.CHARSTATE chaState, bool enabled = true)
    {
        // Passing false only deactivates the character and skips animation and voice.
        characterInstance.SetActive(enabled);

        if (enabled)
        {
            // Animator.Play looks states up by name, so each CHARSTATE name must match a state in
            // the character's animator.
            characterInstance.GetComponent<Animator>().Play(chaState.ToString());
            
            //로컬라이징 나레이션 미포함
            switch (chaState)
            {
                case TutorialEnum.CHARSTATE.Embarrassed:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_v_embarrased));                    
                    break;
                case TutorialEnum.CHARSTATE.Happy:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_v_happy));
                    break;
                case TutorialEnum.CHARSTATE.Enter:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_v_in));
                    break;
            }
        }       
    }

    /// <summary>
    /// 획득한 아이템에따라 이미지 
    /// </summary>
    /// <param name="type"></param>
    /// <param name="image"></param>
    void GetSpecialItemSprite(SpecialItemType type, Image image)
    {
        // Checks every entry, so with duplicate types the last match wins. With no match the image
        // keeps its previous sprite.
        foreach(SpecialItemImage spi in specialItemSprites)
        {
            if(spi.type == type)
            {
                image.sprite = spi.sprite;
                // Resizes the image to the sprite's pixel size, since item sprites can differ in
                // size.
                image.SetNativeSize();
            }
        }
    }

    private void OnEventPause(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Affects every active Animator in the scene, not only the popup's, and sets speed 0 on
        // pause and 1 on resume. The typewriter is paused and resumed alongside.
        Animator[] anims = FindObjectsOfType<Animator>();
        switch (type)
        {
            case EventManager.EVENTTYPE.GamePause:
                if(anims != null)
                {
                    for (int i = 0; i < anims.Length; i++)
                        anims[i].speed = 0;
                }

                messageText.GetComponent<Typewriter>().Pause();
                break;
            case EventManager.EVENTTYPE.GameResume:
                if (anims != null)
                {
                    for (int i = 0; i < anims.Length; i++)
                        anims[i].speed = 1;
                }

                messageText.GetComponent<Typewriter>().UnPause();
                break;
        }
    }
}
