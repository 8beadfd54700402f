/*
 * Shows the result of a character draw and animates it from the character's state before the draw
 * to its state after. ShowPop makes the popup and Show stores the draw type, then RequestGacha
 * resets the view through Init. RequestGacha then gets a character, either locally for the
 * tutorial type or from a server callback. SetData snapshots the old character, stores the new one
 * and fills the labels, then StartAnimation fades in the stage. The stage's completion starts a
 * sprite-cycling tween that Update drives each frame, and that tween's completion reveals the
 * character and plays the skill gauge (PlayUpgrade) or shows the buttons directly. The once-more
 * button checks currency and re-runs the same sequence on this instance, reusing gachaType,
 * oldCha, newCha, randomSprite and the tween.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character 뽑기 Result Pop.
/// </summary>
public class MUGachaCharacterPop : UEPopup
{
    /// <summary>
    /// 게이지창에서 최소 게이지 위치
    /// </summary>
    private const float MIN_GAGE_FX_POS_X = 0f;

    /// <summary>
    /// 게이지창에서 최대 게이지 위치
    /// </summary>
    private const float MAX_GAGE_FX_POS_X = 250f;

    /// <summary>
    /// 상점 Pop의 카메라 Depth
    /// </summary>
    private const float SHOP_POP_CAMERA_DEPTH = 45f;

    /// <summary>
    /// 트윈 가동 시간
    /// </summary>
    private const float TWEEN_DURATION = 2f;
    
    /// <summary>
    /// 랜덤 숫자
    /// </summary>
    private const int RANDOM_COUNT = 50;
    
    /// <summary>
    /// 쉐이프 버퍼
    /// </summary>
    private const int RANDOM_BUFFER_COUNT = 15;
    
    /// <summary>
    /// 게이지 증가값
    /// </summary>
    private const float GAGE_INCREASE_UNIT = 0.02f;

    #region Object Refereences
    // Title
    [SerializeField]
    private Image titleBackground;
    [SerializeField]
    private Animator effectAnimator;
    [SerializeField]
    private Image circleEffectImage;
    [SerializeField]
    private ParticleSystem particleEffect1;
    [SerializeField]
    private ParticleSystem particleEffect2;

    // Content
    [SerializeField]
    private CanvasGroup stage;
    [SerializeField]
    private CanvasGroup title;
    [SerializeField]
    private CanvasGroup info;
    [SerializeField]
    private CanvasGroup okayButton;
    [SerializeField]
    private CanvasGroup onceMoreButton;

    [SerializeField]
    private Text levelNameText;
    [SerializeField]
    private Text onceMorePriceText;
    [SerializeField]
    private Image iconBackground;
    [SerializeField]
    private Image resultImage;
    [SerializeField]
    private Image onceMorePriceIcon;
    [SerializeField]
    private MUGachaCharacterRenderTarget characterRenderTarget;

    [SerializeField]
    private GameObject renderCamera;

    //subGageInfo
    [SerializeField]
    private GameObject[] stars;

    [SerializeField]
    private CanvasGroup newCharacterCanvas;
    [SerializeField]
    private CanvasGroup skillGageCanvas;
    [SerializeField]
    private CanvasGroup skillUpResultCanvas;
    [SerializeField]
    private Text percentText;
    [SerializeField]
    private Image gaugeImage;
    [SerializeField]
    private RectTransform gageEffectTransform;
    [SerializeField]
    private Image gageEffectNormal;
    [SerializeField]
    private Image gageEffectMoving;
    #endregion
    #region Option[Image Sprites Reference]
    //Stage
    [SerializeField]
    private Sprite standBasic;
    [SerializeField]
    private Sprite standPremium;
    
    //Info
    [SerializeField]
    private Sprite getBgBasic;
    [SerializeField]
    private Sprite getBgPremium;
    
    // OnceMorePriceIcon
    [SerializeField]
    private Sprite coinIcon;
    [SerializeField]
    private Sprite rubyIcon;
    [SerializeField]
    private Sprite coinTicketIcon;
    [SerializeField]
    private Sprite rubyTicketIcon;

    //Title
    [SerializeField]
    private Sprite titleBgBasic;
    [SerializeField]
    private Sprite titleBgPremium;
    [SerializeField]
    private Sprite circleEffectBasic;
    [SerializeField]
    private Sprite circleEffectPremium;
    
    //starImage
    [SerializeField]
    private Sprite starEnabled;
    [SerializeField]
    private Sprite starDisabled;

    // skyillGage curve Image
    [SerializeField]
    private Image gradeImage;
    [SerializeField]
    private Sprite[] gradeImageSprites;
    #endregion

    //Color
    private readonly Color normalTextColor = new Color32(96, 190, 201, 255);
    /// <summary>
    /// Colour for levelNameText when the draw type is anything other than NORMAL; Init picks
    /// between this and normalTextColor.
    /// </summary>
    private readonly Color premiumTextColor = new Color32(241, 76, 19, 255);
    
    #region Data
    /// <summary>
    /// Sprites of the account's characters whose gacha field equals the current gachaType. They are
    /// rebuilt in OnCompleteShowStage and cycled by Update while the image tween runs.
    /// </summary>
    private Sprite[] randomSprite;
    /// <summary>
    /// Tweened value that runs from 0 to 50 over TWEEN_DURATION; Update rounds it to pick a sprite
    /// and divides it by RANDOM_COUNT for the flash amount.
    /// </summary>
    private TweenLerp<float> imageChangerValue;
    private SimpleTweener imageChangerTween = new SimpleTweener();
    /// <summary>
    /// Last rounded tween value. The sprite is swapped only when the rounded value changes, so it
    /// is reset to 0 before each new tween.
    /// </summary>
    private int lastIndex;
    private GachaType gachaType;
    private float lastBGMVolum;
    /// <summary>
    /// Set true only in the server callback; the tutorial path never sets it, so GachaSucess
    /// reports false there.
    /// </summary>
    private bool gachaSuccess;
    /// <summary>
    /// Copy of the character taken before the result is applied, so the gauge, stars and label can
    /// start from the old values.
    /// </summary>
    private LRCharacter oldCha;
    /// <summary>
    /// The drawn character as returned by the server or the local DB; its skill values are the
    /// animation's target.
    /// </summary>
    private LRCharacter newCha;

    /// <summary>
    /// Caller's callback, invoked once the sprite cycling finishes, before the character and
    /// buttons appear.
    /// </summary>
    private OnCompleteResult onCompleteResult;
    #endregion


    #region YesOrNo Callback
    private static MUCommonPopup.OnOkayDelegate okayCallback;
    private static MUCommonPopup.OnOkayDelegate okayCallback2;
    private static MUCommonPopup.OnCancelDelegate cancelCallback;
    private static MUCommonPopup.OnCancelDelegate cancelCallback2;

    private static MUCommonPopup.OnOkayDelegate okayCallback3;

    private static MUCommonPopup.OnOkayDelegate okayCallback4;
    private static MUCommonPopup.OnCancelDelegate cancelCallback3;
    private static MUCommonPopup.OnCancelDelegate cancelCallback4;
    #endregion

    public delegate void OnCompleteResult();

    /// <summary>
    /// Shows the pop.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="onCompleteResult">On complete result[Result Nothing]</param>
    public static void ShowPop(GachaType type, OnCompleteResult onCompleteResult = null)
    {
        var MUCharacterGachaResultPop = LRUIManager.GetInstantiateComponent<MUGachaCharacterPop>(UIComponents.MENU_GACHA_RESULT_POP);
        MUCharacterGachaResultPop.Show(type, onCompleteResult);
    }

    /// <summary>
    /// The image tween is stepped manually here instead of by a component. Each frame it advances,
    /// and when the rounded value changes the result sprite, its size, the shader flash amount and
    /// a tick sound are updated.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if (!imageChangerTween.Completed)
        {
            imageChangerTween.Update(Time.deltaTime);

            int i = Mathf.RoundToInt(imageChangerValue.Value);
            
            if (this.lastIndex != i)
            {
                this.lastIndex = i;
                // The index wraps over at most 15 sprites. Example: value 37.4 rounds to 37; with
                // 20 sprites Min(15,20)=15 and 37 % 15 = 7, so sprite 7 is shown.
                this.resultImage.sprite = this.randomSprite[this.lastIndex % Mathf.Min(RANDOM_BUFFER_COUNT, this.randomSprite.Length)];
                this.resultImage.SetNativeSize();

                // Because the tween ends at 50, equal to RANDOM_COUNT, the flash amount climbs
                // from 0 to 1 over the cycle.
                float amt = (imageChangerValue.Value / RANDOM_COUNT);
                this.resultImage.material.SetFloat("_FlashAmount", amt);

                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_treasure_gacha_a));
            }
        }
    }

    /// <summary>
    /// The type and callback are stored before RequestGacha because Init and SetData read gachaType
    /// to choose sprites, colours and prices.
    /// </summary>
    public void Show(GachaType type, OnCompleteResult onCompleteResult)
    {
        Show(DEFAULT_TWEEN_DURATION, true);
        this.gachaType = type;

        this.onCompleteResult = onCompleteResult;

        RequestGacha(gachaType);
    }

    public void OnClickOkay()
    {
        Hide();
    }

    /// <summary>
    /// The tutorial type has already been rewritten to NORMAL by RequestGacha, so tutorial results
    /// take the coin path; a type that is neither NORMAL nor PREMIUM does nothing here.
    /// </summary>
    public void OnClickOnceMore()
    {
        if (gachaType == GachaType.NORMAL)
        {
            CheckCoinOnceMore();
        }
        if (gachaType == GachaType.PREMIUM)
        {
            CheckRubyOnceMore();
        }
    }

    /// <summary>
    /// The render camera is also turned off, undoing the activation done when the character is
    /// revealed.
    /// </summary>
    public void Hide()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
        this.renderCamera.SetActive(false);
    }

    public bool GachaSucess
    {
        get { return gachaSuccess; }
    }

    /// <summary>
    /// Requests the gacha.
    /// </summary>
    /// <param name="gachaType">Gacha type.</param>
    void RequestGacha(GachaType gachaType)
    {
        // The branch tests the field, not the parameter. For the tutorial type it switches the
        // field to NORMAL before Init so the normal visuals are used. It then takes one normal
        // ticket off the local account and raises the ticket event. Finally it shows a fixed
        // character from the local DB without a server call.
        if (this.gachaType == GachaType.NORMAL_TUTORIAL)
        {
            //임시로 데이타를 위조
            this.gachaType = GachaType.NORMAL;

            Init();

            LRAccount account = GameInfoManager.GetAccount();
            account.normalGacha -= 1;
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateGachaTicketState);

            SetData(GameInfoDB.GetCharacter(new LRCharacter(210009)));
            StartAnimation();
            return;
        }

        Init();
        // Init runs before the request, so everything stays hidden while waiting. The callback
        // applies the result and starts the animation only when the server answers.
        LRServerAPI.RunCharacterGacha(gachaType, (ResRunCharacterGacha resp) =>
        {
            gachaSuccess = true;
            SetData(resp.character);
            StartAnimation();
        });
    }

    /// <summary>
    /// Resets every animated element to its hidden starting state, which is needed because
    /// once-more reuses this same popup. NORMAL gets the basic sprites and normal colour; every
    /// other type gets the premium ones. The buttons are deactivated as well as made transparent so
    /// they cannot be clicked until ShowButtons runs again.
    /// </summary>
    void Init()
    {
        if (gachaType == GachaType.NORMAL)
        {
            this.titleBackground.overrideSprite = this.titleBgBasic;
            this.circleEffectImage.overrideSprite = this.circleEffectBasic;
            this.stage.GetComponent<Image>().overrideSprite = this.standBasic;
            this.info.GetComponent<Image>().overrideSprite = this.getBgBasic;

            this.skillGageCanvas.alpha = 0f;
            this.newCharacterCanvas.alpha = 0f;
            this.skillUpResultCanvas.alpha = 0f;
            this.levelNameText.color = this.normalTextColor;
        }
        else
        {
            this.titleBackground.overrideSprite = this.titleBgPremium;
            this.circleEffectImage.overrideSprite = this.circleEffectPremium;
            this.stage.GetComponent<Image>().overrideSprite = this.standPremium;
            this.info.GetComponent<Image>().overrideSprite = this.getBgPremium;

            this.skillGageCanvas.alpha = 0f;
            this.newCharacterCanvas.alpha = 0f;
            this.skillUpResultCanvas.alpha = 0f;
            this.levelNameText.color = this.premiumTextColor;
        }

        this.titleBackground.SetNativeSize();
        
        this.effectAnimator.Play("Idle");
        this.particleEffect1.Stop(true);
        this.particleEffect2.Stop(true);

        this.resultImage.GetComponent<CanvasGroup>().alpha = 0f;

        this.stage.alpha = 0f;
        this.title.alpha = 0f;
        this.info.alpha = 0f;

        this.okayButton.gameObject.SetActive(false);
        this.okayButton.alpha = 0f;
        this.onceMoreButton.gameObject.SetActive(false);
        this.onceMoreButton.alpha = 0f;

        // Scale zero hides the rotating background until StartAnimation begins its scale and alpha
        // tweens.
        this.iconBackground.transform.localScale = Vector3.zero;
        this.iconBackground.GetComponent<CanvasGroup>().alpha = 0f;

        renderCamera.SetActive(false);

        gradeImage.enabled = false;
    }

    /// <summary>
    /// Applies the drawn character to local game data and prepares the display from the pre-draw
    /// state. The local oldCha shadows the field: it is the stored character, and the field
    /// receives a copy of it.
    /// </summary>
    void SetData(LRCharacter gachaCha)
    {
        // 뽑힌 캐릭터 정보
        LRCharacter oldCha = GameInfoManager.GetCharacter(gachaCha.itemId);

        // 신규획득
        if (oldCha.freeEvent != null)
        {
            // A stored character with freeEvent set is reset to level 1 and skill level 1 and
            // stored again. The returned value then serves as the old state, so the animation
            // starts from that reset state.
            oldCha.freeEvent = null;
            oldCha.level= 1;
            oldCha.skillLevel = 1;

            oldCha = GameInfoManager.SetCharacter(oldCha, GachaType.NONE, true);
        }

        // 애니메이션에 사용될 새로운 캐릭터 정보
        this.oldCha = new LRCharacter(oldCha);
        this.newCha = gachaCha;

        //캐릭터 정보를 바꾼다(중복으로 업글된 정보가 경험치와 레벨에 반영됨)
        GameInfoManager.SetCharacter(this.newCha, gachaType, false);
        // 새로운 캐릭터
        bool isNewCharacter = (this.newCha.skillLevel == 1 && this.newCha.skillExp == 0);
        if (isNewCharacter)
        {
            for (int i = 0, iMax = GameInfoManager.GetAccount().characters.Count; i < iMax; ++i)
            {
                if (GameInfoManager.GetAccount().characters[i].itemId == this.newCha.itemId)
                {
                    GameInfoManager.GetAccount().characters[i].isNew = true;
                    break;
                }
            }
            GameInfoDB.SetCharacterNew(this.newCha.itemId);
        }
        
        characterRenderTarget.SetCharacter(oldCha.itemId);
        // The label and stars use the old values; only the gauge and stars are later animated
        // toward the new ones.
        levelNameText.text = String.Format("LV.{0} {1}", this.oldCha.level, this.oldCha.name);

        SetStar(this.oldCha.skillLevel);

        skillGageCanvas.alpha = isNewCharacter ? 0f : 1f;
        newCharacterCanvas.alpha = isNewCharacter ? 1f : 0f;
        skillUpResultCanvas.alpha = 0f;

        // Progress within the current skill level. Example: skillExp 150, curSkillExp 100,
        // nextSkillExp 200 gives 50/100 = 0.5, shown as "50%"; a value of 0.053 shows as "05%"
        // because of the two-digit format.
        float percent = (float)(this.oldCha.skillExp - this.oldCha.curSkillExp) / (this.oldCha.nextSkillExp - this.oldCha.curSkillExp);

        gaugeImage.fillAmount = percent;
        UpdateGageEffect(percent);
        percentText.text = this.oldCha.IsMaxSkillLevel() ? "MAX" : string.Format("{0:00}%", percent * 100);

        // The once-more price shows the ticket count when the account has tickets, otherwise the
        // currency price. "n0" adds group separators, so 1500 becomes "1,500" in an English
        // culture.
        if (gachaType == GachaType.NORMAL)
        {
            int ticket = (int)GameInfoManager.GetAccount().normalGacha;
            if (ticket > 0)
            {
                onceMorePriceIcon.overrideSprite = this.coinTicketIcon;
                onceMorePriceText.text = String.Format("{0:n0}", ticket);
            }
            else
            {
                onceMorePriceIcon.overrideSprite = this.coinIcon;
                onceMorePriceText.text = String.Format("{0:n0}", GameInfoManager.NormalCharacterGachaPrice);
            }
        }
        else
        {
            int ticket = (int)GameInfoManager.GetAccount().premiumGacha;
            if (ticket > 0)
            {
                onceMorePriceIcon.overrideSprite = this.rubyTicketIcon;
                onceMorePriceText.text = String.Format("{0:n0}", ticket);
            }
            else
            {
                onceMorePriceIcon.overrideSprite = this.rubyIcon;
                onceMorePriceText.text = String.Format("{0:n0}", GameInfoManager.PremiumCharacterGachaPrice);
            }
        }
    }

    /// <summary>
    /// Coroutine that animates the skill gauge one step of GAGE_INCREASE_UNIT per frame. Before
    /// starting, it waits for the same-character tutorial popup to finish hiding if that tutorial
    /// applies.
    /// </summary>
    IEnumerator PlayUpgrade()
    {
        // 튜토리얼 전용
        if(LRTutorialManager.CheckTutorial(LRTutorialType.MENU_COND_GACHA_SAME_CHARACTER))
        {
            UEPopup pop = LRTutorialManager.ShowTutorialPop(LRTutorialType.MENU_COND_GACHA_SAME_CHARACTER);
            while (!pop.CompleteHide)
                yield return null;
        }

        AudioObject sound = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_gage));

        // gaugeImage value plus
        float currentPercent = (float)(this.oldCha.skillExp - this.oldCha.curSkillExp) / (this.oldCha.nextSkillExp - this.oldCha.curSkillExp);

        // Level-up path: the gauge fills from the old progress toward 1, then the stars redraw at
        // the new level with the effect on the newest star. The gauge canvas is then swapped for
        // the result canvas. Example: from 0.5 it takes 25 frames of 0.02.
        if (this.oldCha.skillLevel < this.newCha.skillLevel)
        {
            while (currentPercent < 1f)
            {
                gaugeImage.fillAmount = currentPercent;
                UpdateGageEffect(currentPercent, true);
                percentText.text = String.Format("{0:00}%", currentPercent * 100);
                currentPercent += GAGE_INCREASE_UNIT;
                if (currentPercent > 1f)
                {
                    currentPercent = 1f;
                }
                yield return null;
            }

            SetStar(this.newCha.skillLevel, true);
            this.skillGageCanvas.alpha = 0f;
            this.skillUpResultCanvas.alpha = 1f;
        }
        else
        {
            // UI 측에서 트윈 애니메이션을 통해 증가시켜 줌
            float targetPercent = (float)(this.newCha.skillExp - this.newCha.curSkillExp) / (this.newCha.nextSkillExp - this.newCha.curSkillExp);
            while (currentPercent < targetPercent)
            {
                gaugeImage.fillAmount = currentPercent;
                UpdateGageEffect(currentPercent, true);
                percentText.text = String.Format("{0:00}%", currentPercent * 100);
                currentPercent += GAGE_INCREASE_UNIT;

                if (currentPercent >= targetPercent)
                {
                    currentPercent = targetPercent;
                    gaugeImage.fillAmount = currentPercent;
                    UpdateGageEffect(currentPercent, false);
                    percentText.text = String.Format("{0:00}%", currentPercent * 100);
                }

                yield return null;
            }
        }

        // The gauge sound loops for the whole fill and is stopped before the buttons appear.
        if (sound != null) { sound.Stop(); }

        ShowButtons();
    }

    #region Animation

    /// <summary>
    /// Starts the animation.
    /// </summary>
    private void StartAnimation()
    {
        // OnComplete is assigned before Begin, so the callback is in place when the 0 to 1 stage
        // fade finishes; that callback continues the sequence.
        stage.GetComponent<STweenAlpha>().OnComplete = OnCompleteShowStage;
        stage.GetComponent<STweenAlpha>().Begin(0, 1f, SimpleTweener.EasingType.LinearEasing);
    }

    /// <summary>
    /// Ons the complete show stage.
    /// </summary>
    /// <returns>The complete show stage.</returns>
    /// <param name="onCompleteParms">On complete parms.</param>
    private void OnCompleteShowStage(object[] onCompleteParms)
    {
        // Background music fades out for the sprite cycling and fades back in when it completes.
        if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM != null)
        {
            GameObjectSingleton<SoundManager>.Instance.CurrentBGM.FadeOut(0.5f);
        }
        
        // Icon Anim
        this.resultImage.GetComponent<CanvasGroup>().alpha = 1f;
        this.lastIndex = 0;
        // Reset restarts the tween that Update polls through Completed; CreateTween then binds the
        // 0 to 50 value the sprite index is read from.
        this.imageChangerTween.Reset(TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, OnCompleteImageChanging);
        this.imageChangerValue = this.imageChangerTween.CreateTween(0f, 50f);

        // The sprite pool comes from every account character whose gacha value equals the numeric
        // draw type, so only characters of the current draw type appear in the cycle.
        List<int> tempList = new List<int>();
        foreach (var charactor in GameInfoManager.GetAccount().characters)
        {
            if (charactor.gacha == (int)gachaType)
            {
                tempList.Add(charactor.itemId);
            }
        }

        randomSprite = new Sprite[tempList.Count];
        for (int i = 0; i < tempList.Count; i++)
        {
            randomSprite[i] = MUCharacterSpriteManager.GetSprite(tempList[i]);
        }

        // Background Rotation
        this.iconBackground.gameObject.SetActive(true);
        this.iconBackground.GetComponent<STweenScale>().Begin();
        this.iconBackground.GetComponent<STweenAlpha>().Begin();
    }

    /// <summary>
    /// Ons the complete image changing.
    /// </summary>
    /// <returns>The complete image changing.</returns>
    /// <param name="onCompleteParms">On complete parms.</param>
    private void OnCompleteImageChanging(object[] onCompleteParms)
    {
        // Runs when the sprite cycling ends. It invokes the caller's callback, shows the 3D
        // character, plays the open animation and the title and info tweens, and starts the
        // particles. It then hides the cycling image, refreshes the gacha screen, and goes either
        // to the gauge coroutine or straight to the buttons.
        if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM != null)
        {
            GameObjectSingleton<SoundManager>.Instance.CurrentBGM.FadeIn(1);
        }
        if (onCompleteResult != null)
        {
            onCompleteResult();
        }
        
        // 이곳에서 후에 메쉬 효과가 붙는다)
        characterRenderTarget.CharacterController.ShopUpgradeCharacterShow();

        Vector3 startScale = Vector3.zero;
        Vector3 endScale = Vector3.one;

        // Animator
        if (this.gachaType == GachaType.NORMAL)
        {
            // The animator state is chosen by type: "Open_Normal" for NORMAL, "Open" for every
            // other type.
            this.effectAnimator.Play("Open_Normal");
        }
        else
        {
            this.effectAnimator.Play("Open");
        }

        this.title.GetComponent<STweenAlpha>().Begin(0, 1f, SimpleTweener.EasingType.LinearEasing);
        this.title.GetComponent<STweenScale>().Begin(startScale, endScale, SimpleTweener.EasingType.BackEasginOut);

        this.info.GetComponent<STweenAlpha>().Begin(0, 1f, SimpleTweener.EasingType.LinearEasing);
        this.info.GetComponent<STweenScale>().Begin(startScale, endScale, SimpleTweener.EasingType.BackEasginOut);

        // Particle
        this.particleEffect1.Play(true);
        this.particleEffect2.Play(true);

        // Image Change
        this.resultImage.material.SetColor("_CellColor", new Color(1f, 1f, 1f, 0f));
        this.resultImage.GetComponent<CanvasGroup>().alpha = 0f;

        // Character Change
        renderCamera.SetActive(true);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_treasure_gacha_reward));

        // FindObjectOfType returns the first active MUGachaContent in the scene so its display
        // reflects the new character and currency.
        FindObjectOfType<MUGachaContent>().UpdateData();

        // The same new-character test as in SetData decides whether a gauge animation is played.
        bool isNewCharacter = (this.newCha.skillLevel == 1 && this.newCha.skillExp == 0);

        if (!isNewCharacter)
        {
            StartCoroutine(PlayUpgrade());
        }
        else
        {
            ShowButtons();
        }

        //등급 보이기
        gradeImage.enabled = true;
        // Grades start at 1, so grade 1 maps to the first sprite; a grade outside 1 to the array
        // length would index out of range.
        gradeImage.sprite = gradeImageSprites[newCha.grade - 1];
        gradeImage.SetNativeSize();
    }

    /// <summary>
    /// Sets the star.
    /// </summary>
    /// <param name="count">Count.</param>
    private void SetStar(int count, bool showEffect = false)
    {
        // Stars below count play "Enabled" and the rest "Disabled". With showEffect, the star at
        // index count-1 plays "Play" with the level-up sound instead. Example with four stars and
        // count 2: index 0 is Enabled, index 1 plays the effect, and indices 2 and 3 are Disabled.
        for (int i = 0; i < stars.Length; i++)
        {
            if (showEffect && i == count-1)
            {
                // count == 3 , 레벨업 됐을때 4번째 별효과
                stars[i].GetComponent<Animator>().Play("Play");
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_gacha_levelup));
            }
            else
            {
                // 4개중 3개는 활성화 1개는 비활성화 시키기
                stars[i].GetComponent<Animator>().Play(i < count ? "Enabled" : "Disabled");
            }
        }
    }

    /// <summary>
    /// Checks run in order: whether a character can still be drawn, then whether the player has
    /// neither a ticket nor enough coins (in which case the coin shop is offered). Otherwise a
    /// confirmation shows that prefers ticket wording over the coin price. Confirming calls
    /// RequestGacha, which resets and replays this popup.
    /// </summary>
    private void CheckCoinOnceMore()
    {
        if (GameInfoManager.CanChaCoinGacha() == false)
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.NO_MORE_CHARACTER),() =>
            {
                return;
            }, null);
            return;
        }

        if (GameInfoManager.GetAccount().normalGacha <= 0 && GameInfoManager.GetAccount().coin < GameInfoManager.NormalCharacterGachaPrice)
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.COIN_IS_NOT_ENOUGH_WANT_BUY), ()=>{
                    MUCommonShopPop.ShowShop(MUShopTabType.COIN, SHOP_POP_CAMERA_DEPTH);
                    return;
                }, ()=>{
                    return;
                });
            return;
        }

        string text = string.Empty;
        if (GameInfoManager.GetAccount().normalGacha > 0)
        {
            text = LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_NORMAL_GACHA);
        }
        else
        {
            text = String.Format(LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_NORMAL_GACHA_BY_COIN), GameInfoManager.NormalCharacterGachaPrice.ToString("n0"));
        }

        MUCommonPopup.ShowPop(text, ()=>{
                RequestGacha(GachaType.NORMAL);
            }, ()=>{
                return;
            });
    }

    /// <summary>
    /// Mirrors the coin check for premium draws using premium tickets, rubies, the ruby shop tab
    /// and the premium price.
    /// </summary>
    private void CheckRubyOnceMore()
    {
        if (GameInfoManager.CanChaRubyGacha() == false)
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.NO_MORE_CHARACTER), () =>
            {
                return;
            }, null);
            return;
        }

        if (GameInfoManager.GetAccount().premiumGacha <= 0 && GameInfoManager.GetAccount().ruby < GameInfoManager.PremiumCharacterGachaPrice)
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), ()=>{
 
                    MUCommonShopPop.ShowShop(MUShopTabType.RUBY, SHOP_POP_CAMERA_DEPTH);
                    return;
                    
                },  ()=>{
                    return;
                });
            return;
        }

        string text = string.Empty;
        if (GameInfoManager.GetAccount().premiumGacha > 0)
        {
            text = LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_PREMIUM_GACHA);
        }
        else
        {
            text = String.Format(LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_PREMIUM_GACHA_BY_RUBY), GameInfoManager.PremiumCharacterGachaPrice.ToString("n0"));
        }

        MUCommonPopup.ShowPop(text, ()=>{
                RequestGacha(GachaType.PREMIUM);
            }, ()=>{
                return;
            });

    }

    /// <summary>
    /// Updates the gage effect.
    /// </summary>
    /// <param name="normalized">Value</param>
    /// <param name="moving">If set to <c>true</c> moving.</param>
    private void UpdateGageEffect(float normalized, bool moving = false)
    {
        // The effect's x position is lerped from 0 to 250; Mathf.Lerp clamps its input to 0 to 1,
        // so 0.4 gives 100. One of the two effect images is shown, the moving one while the gauge
        // is animating.
        this.gageEffectTransform.anchoredPosition = new Vector2(Mathf.Lerp(MIN_GAGE_FX_POS_X, MAX_GAGE_FX_POS_X, normalized), 0f);
        this.gageEffectNormal.enabled = !moving;
        this.gageEffectMoving.enabled = moving;
    }

    /// <summary>
    /// Shows the buttons.
    /// </summary>
    private void ShowButtons()
    {
        // The buttons are reactivated first because Init deactivated them; they then fade in and
        // scale up from zero with back easing.
        Vector3 startScale = Vector3.zero;
        Vector3 endScale = Vector3.one;

        // OKAY Button
        this.okayButton.gameObject.SetActive(true);
        this.okayButton.GetComponent<STweenAlpha>().Begin(0, 1f, SimpleTweener.EasingType.LinearEasing);
        this.okayButton.GetComponent<STweenScale>().Begin(startScale, endScale, SimpleTweener.EasingType.BackEasginOut);

        // OnceMore Button
        this.onceMoreButton.gameObject.SetActive(true);
        this.onceMoreButton.GetComponent<STweenAlpha>().Begin(0, 1f, SimpleTweener.EasingType.LinearEasing);
        this.onceMoreButton.GetComponent<STweenScale>().Begin(startScale, endScale, SimpleTweener.EasingType.BackEasginOut);
    }
    #endregion
}
