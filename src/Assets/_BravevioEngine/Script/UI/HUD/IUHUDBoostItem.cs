using UnityEngine;
using UnityEngine.UI;

public class IUHUDBoostItem : MonoBehaviour
{
    [SerializeField]
    private Image offImage;                             //부스터 끄진 상태 이미지
    [SerializeField]
    private Image onImage;                              //부스터 켜진 상태 이미지
    [SerializeField]
    private GameObject boostEffect;                     //부스터 취득 이펙트
    [SerializeField]
    private RectTransform rectTransform;                //UI2D RectTransform
    [SerializeField]
    private GameObject boostItem;                       //타입 정하기 전까지 비활성화할 대상

    [SerializeField]
    private STweenAlpha boostItemTweenAlpha;            //보스터 아이템 알파값 트윈
    [SerializeField]
    private STweenScale boostItemTweenScale;            //보스터 아이템 스케일 트윈
    [SerializeField]
    private CanvasGroup boostItemCanvasGroup;           //보스터 아이템 캔버스 그룹

    [SerializeField]
    private Image moveImage;                            //캐릭터에서 UI까지 이동하는 이미지
    [SerializeField]
    private STweenPositionX moveImageTweenPositionX;    //캐릭터에서 UI까지 이동값 트윈 X
    [SerializeField]
    private STweenPositionY moveImageTweenPositionY;    //캐릭터에서 UI까지 이동값 트윈 Y
    [SerializeField]
    private STweenAlpha moveImageTweenAlpha;            //캐릭터에서 UI까지 이동값 알파값 트윈
    [SerializeField]
    private STweenScale moveImageTweenScale;            //캐릭터에서 UI까지 이동값 스케일 트윈
    [SerializeField]
    private CanvasGroup moveImageCanvasGroup;           //캐릭터에서 UI까지 이동값 캔버스 그룹

    private SkillEventManager.SkillEventType eventType; //스킬 타입
    private AudioObject soundBase;                      //무한으로 반복될 사운드 오브젝트
    private Vector3 PLAYER_POS_OFFSET = new Vector3(0, 2f, 0);

    private Camera ui2dCamera;                          //2D 카메라
    private bool isMoveComplete = false;                //트윈 이동값이 다 움직였는지 여부
    private float progressStartValue = 0f;

    private void Start()
    {
        EventManager.RegisterListener(EventManager.EVENTTYPE.SkillEnable, SkillEnable);
        EventManager.RegisterListener(EventManager.EVENTTYPE.SkillDisable, SkillDisable);
        EventManager.RegisterListener(EventManager.EVENTTYPE.SkillProgressGauge, SkillProgressGauge);
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillEnable, SkillEnable);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillDisable, SkillDisable);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillProgressGauge, SkillProgressGauge);
    }

    /// <summary>
    /// 아이템 초기화
    /// </summary>
    public void InitItem(Transform parent, SkillEventManager.SkillEventType type, Sprite onSprite, Sprite offSprite)
    {
        rectTransform.SetParent(parent);
        rectTransform.localPosition = Vector3.zero;
        rectTransform.localScale = Vector3.one;

        eventType = type;

        SetType(onSprite, offSprite);

        // The icon is placed in world space at the player, then tweened from that local position
        // to 0. This is why the parent and local position are set first.
        moveImage.transform.position = GetCharacter2DPosition();

        moveImageTweenPositionX.Begin(moveImage.transform.localPosition.x, 0, SimpleTweener.EasingType.LinearEasing);
        moveImageTweenPositionY.Begin(moveImage.transform.localPosition.y, 0, SimpleTweener.EasingType.LinearEasing);
        moveImageTweenAlpha.Begin(0, 1, SimpleTweener.EasingType.LinearEasing);
        moveImageTweenScale.OnComplete = OnCompleteBoostItemMove;
        moveImageTweenScale.Begin();
    }

    /// <summary>
    /// GameObject.activeSelf가 아닌 스킬 타입에 따라 활성화를 리턴하는 프로퍼티
    /// </summary>
    public SkillEventManager.SkillEventType EventType
    {
        get { return eventType; }
    }

    /// <summary>
    /// 타입 지정
    /// </summary>
    /// <param name="onSprite">활성화 됐을 때 보여질 스프라이트</param>
    /// <param name="offSprite">비활성화 됐을 때 보여질 스프라이트</param>
    private void SetType(Sprite onSprite, Sprite offSprite)
    {
        // Only the looping skill types get a sound. Giant and DoubleCherry leave soundBase null.
        soundBase = null;

        switch (eventType)
        {
            case SkillEventManager.SkillEventType.InGameFeverRun:
                soundBase = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_speed_2));
                break;
            case SkillEventManager.SkillEventType.InGameMagnet:
                soundBase = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_magnet_2));
                break;
            case SkillEventManager.SkillEventType.InGameShield:
                soundBase = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_shield_2));
                break;
            case SkillEventManager.SkillEventType.InGameGiant:
                break;
            case SkillEventManager.SkillEventType.InGameDoubleCherry:
                break;
        }

        onImage.overrideSprite = onSprite;
        // Native size is reapplied because the on and off sprites may differ in size.
        onImage.SetNativeSize();
        moveImage.overrideSprite = onSprite;
        moveImage.SetNativeSize();
        offImage.overrideSprite = offSprite;
        offImage.SetNativeSize();
    }

	/// <summary>
	/// 스킬이 사용됐을 때 이벤트
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	private void SkillEnable(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
        // pars[1] carries the skill type as an int, so every event must send at least two
        // parameters.
        if (pars[1].ival == (int)eventType)
        {
            boostItemTweenScale.Begin();
        }
    }

    /// <summary>
    /// 스킬이 종료됐을 때 이벤트
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pars"></param>
    private void SkillDisable(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
        if (pars[1].ival == (int)eventType)
        {
            if (moveImageTweenScale.IsPlaying())
            {
                // OnComplete is cleared before Stop so that OnCompleteBoostItemMove never fades in
                // an item whose skill has already ended.
                moveImageTweenScale.OnComplete = null;
                moveImageTweenPositionX.Stop();
                moveImageTweenPositionY.Stop();
                moveImageTweenAlpha.Stop();
                moveImageTweenScale.Stop();
                moveImageCanvasGroup.alpha = 0;
            }

            if (boostItemTweenAlpha.IsPlaying())
            {
                boostItemTweenAlpha.Stop();
                boostEffect.SetActive(false);
            }

			// This check must stay above the reset of eventType below, or the Giant end sound
			// would never play.
			if (eventType == SkillEventManager.SkillEventType.InGameGiant) {
				GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_largestar_end));
			}

            // After the reset to None, later Enable, Disable or Gauge events for the old skill no
            // longer match this item.
            eventType = SkillEventManager.SkillEventType.None;
            // The hide callback is attached only for this fade-out. OnCompleteBoostItemMove clears
            // it again so the fade-in does not detach the item.
            boostItemTweenAlpha.OnComplete = OnCompleteHide;
            boostItemTweenAlpha.Begin(1, 0, SimpleTweener.EasingType.LinearEasing);

            if (soundBase != null)
            {
                soundBase.FadeOut(0.25f);
            }
        }
    }

    private void SkillProgressGauge(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Gauge events before the move tween finishes are ignored, so the fill is not driven while
        // the icon is still flying in.
        if (isMoveComplete)         //이동 트윈이 끝나야 진행바 조작할 수 있도록 함
        {
            // The start value is taken from whichever gauge event arrives while the fill is
            // exactly 0. This check runs before the type match below.
            if (onImage.fillAmount == 0)
            {
                progressStartValue = pars[0].fval;
            }

            if (pars[1].ival == (int)eventType)
            {
                // Fill runs from 1 down as the gauge value rises past its starting value. For
                // example, with a start of 0.2 and a current value of 0.5, the fill is 1 - 0.5 +
                // 0.2 = 0.7.
                onImage.fillAmount = 1f - pars[0].fval + progressStartValue;
            }
        }
    }

    /// <summary>
    /// UI 아이템 알파값 트윈 종료 콜백 신호
    /// 사용 후, 감춰지는 값일 때
    /// 다시 풀로 넣어줌
    /// </summary>
    /// <param name="onCompleteParms"></param>
    private void OnCompleteHide(object[] onCompleteParms)
    {
        // This stops the sound outright. SkillDisable only starts a fade-out of it.
        if (soundBase)
        {
            soundBase.Stop();
            soundBase = null;
        }

        rectTransform.SetParent(null);
    }

    /// <summary>
    /// 스프라이트 이동 트윈 종료 콜백 신호
    /// </summary>
    /// <param name="onCompleteParms"></param>
    private void OnCompleteBoostItemMove(object[] onCompleteParms)
    {
        isMoveComplete = true;
        moveImageTweenAlpha.Begin(1, 0, SimpleTweener.EasingType.LinearEasing);
        boostItemTweenAlpha.OnComplete = null;
        boostItemTweenAlpha.Begin(0, 1, SimpleTweener.EasingType.LinearEasing);
        boostEffect.SetActive(true);
    }

    /// <summary>
    /// 3D에서 배경에 깔린 화면을 ViewPort로 나타낼 수 있기 때문에
    /// 배경의 2D 화면으로 캐릭터의 위치를 촬영함
    /// 2D 화면에 전달된 Viewport로 캐릭터가 촬영된 2D 캔버스 좌표를 구한다.
    /// </summary>
    /// <returns></returns>
    private Vector3 GetCharacter2DPosition()
    {
        if (ui2dCamera == null) { ui2dCamera = IUMain.UIMainCamera; }

        Vector3 plyaerPositionon3d = PlayerController.RigidbodyTransform.position;        
        // The player is mapped through the main camera's viewport (0..1) into the UI camera's
        // world space. For example, viewport (0.5, 0.5) lands at the UI camera's centre.
        Vector3 playerPositionOfScreenTo2D = ui2dCamera.ViewportToWorldPoint(CameraSelector.MainCamera.WorldToViewportPoint(plyaerPositionon3d));        

        playerPositionOfScreenTo2D += PLAYER_POS_OFFSET;
        // The offset lifts the point 2 units above the player, and z is set to 0 to keep the point
        // on the UI plane.
        playerPositionOfScreenTo2D.z = 0;

        return playerPositionOfScreenTo2D;
    }
}
