/*
 * Runs a material gacha draw and reveals its results one at a time. Show tweens the popup in and
 * starts RequestGacha. That coroutine hides old results, calls the server and waits for the reply.
 * It then refreshes MUGachaContent, reveals each result item half a second apart and finally shows
 * the buttons. The once-more button repeats the ticket and ruby check from MUGachaContent;
 * confirming restarts RequestGacha on this same popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MUGachaMaterialPop : UEPopup
{
    private const float SHOP_POP_CAMERA_DEPTH = 45.0f;

    [SerializeField] private GameObject descText;
    [SerializeField] private GameObject okayButton;
    [SerializeField] private GameObject onceMoreRubyButton;
    [SerializeField] private GameObject onceMoreTicketButton;

    [SerializeField] private Text priceText;
    [SerializeField] private Text ticketText;

    [SerializeField] private MUGachaMaterialItem[] resultItems;

    public static void ShowPop()
    {
        MUGachaMaterialPop pop = LRUIManager.GetInstantiateComponent<MUGachaMaterialPop>(UIComponents.MENU_GACHA_MATERIAL_RESULT_POP);
        pop.Show();
    }

    protected override void Update()
    {
        base.Update();
    }

    public void Show()
    {
        base.Show(
            MUGachaMaterialPop.DEFAULT_TWEEN_DURATION,
            true);

        StartCoroutine(RequestGacha());
    }

    public void OnClickOkay()
    {
        this.Hide(MUGachaMaterialPop.DEFAULT_TWEEN_DURATION, true);
    }

    public void OnClickOnceMore()
    {
        this.CheckRubyOnceMore();
    }

    /// <summary>
    /// Reset runs first, so a repeat draw starts with hidden items and buttons. The single frame
    /// yield lets that take effect before the request goes out.
    /// </summary>
    IEnumerator RequestGacha()
    {
        this.Reset();
        yield return null;

        bool result = false;

        LRServerAPI.RunMaterialGacha(
            GachaType.MATERIAL,
            (ResRunMaterialGacha resp) =>
            {
                // Fills results by position, so resp.materials needs at least as many entries as
                // resultItems.
                for (int i = 0; i < this.resultItems.Length; i++)
                {
                    this.resultItems[i].Result = resp.materials[i];
                }
                result = true;
            });

        // The server call returns through a callback, so the coroutine polls each frame until that
        // callback sets result.
        while (!result)
        {
            yield return null;
        }

        // Refreshes the ticket and price labels on the gacha screen behind the popup.
        FindObjectOfType<MUGachaContent>().UpdateData();

        yield return new WaitForSeconds(0.5f);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_gacha_material));

        // Each item waits 0.5 s after appearing, so three items take 1.5 s before the buttons
        // show.
        for (int i = 0; i < this.resultItems.Length; i++)
        {
            this.resultItems[i].gameObject.SetActive(true);

            yield return new WaitForSeconds(0.5f);
        }

        this.ShowButtons();
    }

    void Reset()
    {
        for (int i = 0; i < this.resultItems.Length; i++)
        {
            this.resultItems[i].gameObject.SetActive(false);
        }

        this.descText.SetActive(false);

        this.onceMoreRubyButton.SetActive(false);
        this.onceMoreTicketButton.SetActive(false);
        this.okayButton.SetActive(false);
    }

    /// <summary>
    /// Uses the same ticket-before-ruby rule as OnClickMaterialGacha. The shop is opened with
    /// SHOP_POP_CAMERA_DEPTH and true instead of 40 and false.
    /// </summary>
    void CheckRubyOnceMore()
    {
        if (GameInfoManager.GetAccount().materialGacha <= 0 &&
            GameInfoManager.GetAccount().ruby < GameInfoManager.MaterialGachaPrice)
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                delegate () { MUCommonShopPop.ShowShop(MUShopTabType.RUBY, SHOP_POP_CAMERA_DEPTH, true); },
                delegate () { });
        }
        else
        {

            string message = string.Empty;
            if (GameInfoManager.GetAccount().materialGacha > 0)
            {
                message = LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_MATERIAL_GACHA);
            }
            else
            {
                message = string.Format(
                    LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_MATERIAL_GACHA_BY_RUBY),
                    GameInfoManager.MaterialGachaPrice.ToString("n0"));
            }

            MUCommonPopup.ShowPop(
                message,
                delegate () { base.StartCoroutine(RequestGacha()); },
                delegate () { });
        }
   }

    /// <summary>
    /// Exactly one repeat button appears: the ticket button when tickets remain, else the ruby
    /// button.
    /// </summary>
    void ShowButtons()
    {
        this.priceText.text = GameInfoManager.MaterialGachaPrice.ToString();
        this.ticketText.text = GameInfoManager.GetAccount().materialGacha.ToString();

        this.descText.SetActive(true);
        if (GameInfoManager.GetAccount().materialGacha > 0)
        {
            this.onceMoreTicketButton.SetActive(true);
        }
        else
        {
            this.onceMoreRubyButton.SetActive(true);
        }

        this.okayButton.SetActive(true);
    }

    public delegate void OnCompleteResult();
}
