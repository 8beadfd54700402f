using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IUHUDCoinReward : IUHUDRewardBase
{
    [SerializeField]
    private Sprite[] coinSprites;
    [SerializeField]
    private IUHUDBasicScoreCapsuleUser basicScoreCapsuleUser;

    public override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        EventManager.RegisterListener(EventManager.EVENTTYPE.CatchCoin, CatchGold);
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchCoin, CatchGold);
    }

    /// <summary>
    /// 리워드를 보여줌
    /// </summary>
    /// <param name="startTransform">시작 위치</param>
    public void ShowReward(Transform startTransform)
    {
        ShowReward(GetInstance(), startTransform, 0);
    }

    /// <summary>
    /// 리워드를 보여줌
    /// </summary>
    /// <param name="instance">원본 프리팹</param>
    /// <param name="startTransform">시작 위치</param>
    /// <param name="spriteIndex">코인 스프라이트 인덱스</param>
    public void ShowReward(GameObject instance, Transform startTransform, int spriteIndex)
    {
        base.ShowReward(instance, startTransform);

        // 코인 사진 바꾸고 
        instance.GetComponentInChildren<Image>().sprite = coinSprites[spriteIndex];
        instance.GetComponentInChildren<Image>().SetNativeSize();

        // 나비처럼 날아서 벌처럼 사라지게함
        instance.GetComponent<STweenAlpha>().Begin(1, 0, SimpleTweener.EasingType.LinearEasing);
        instance.GetComponent<STweenRotate>().Begin();
        instance.GetComponent<CanvasGroup>().alpha = 1;
    }

    /// <summary>
    /// 리워드 출력 완료됐을 때 콜백 함수
    /// 리워드가 출력 완료 됐으면 이펙트를 출력함
    /// </summary>
    /// <param name="onCompleteParms"></param>
    public override void OnCompleteRewardAnimation(object[] onCompleteParms)
    {
        base.OnCompleteRewardAnimation(onCompleteParms);

        basicScoreCapsuleUser.GetComponent<IUHUDBasicScoreCapsuleUser>().PlayCoinEffect();
    }

    /// <summary>
    /// 코인을 먹었을 때, 리워드 보여줌
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pars"></param>
    private void CatchGold(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        Coin.CoinState coinType = (Coin.CoinState)pars[0].ival;
        int spriteIndex = -1;

        switch (coinType)
        {
            case Coin.CoinState.GoldCoin:
                spriteIndex = 0;
                break;
            case Coin.CoinState.GoldBullion:
                spriteIndex = 1;
                break;
            case Coin.CoinState.RainBowCoin:
                spriteIndex = 2;
                break;
        }

        if (spriteIndex > -1)
        {
            ShowReward(GetInstance(), PlayerController.RigidbodyTransform, spriteIndex);
        }
    }
}
