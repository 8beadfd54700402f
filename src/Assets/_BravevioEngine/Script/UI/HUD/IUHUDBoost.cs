using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class IUHUDBoost : MonoBehaviour
{
	private const int POOL_SIZE = 5;
    [SerializeField]
    private GameObject boostItemPrefab;                       //부스터 아이템 원본 프리팹
    [SerializeField]
    private Sprite speedOffSprite;                            //스피드 부스터 끄진 상태 스프라이트
    [SerializeField]
    private Sprite speedOnSprite;                             //스피드 부스터 켜진 상태 스프라이트
    [SerializeField]
    private Sprite magnetOffSprite;                           //마그넷 부스터 끄진 상태 스프라이트
    [SerializeField]
    private Sprite magnetOnSprite;                            //마그넷 부스터 켜진 상태 스프라이트
    [SerializeField]
    private Sprite shieldOffSprite;                           //쉴드 부스터 끄진 상태 스프라이트
    [SerializeField]
    private Sprite shieldOnSprite;                            //쉴드 부스터 켜진 상태 스프라이트
    [SerializeField]
    private Sprite bigOffSprite;                              //빅 부스터 끄진 상태 스프라이트
    [SerializeField]
    private Sprite bigOnSprite;                               //빅 부스터 켜진 상태 스프라이트
    [SerializeField]
    private Sprite doubleCherryOffSprite;                     //더블 체리 부스터 끄진 상태 스프라이트
    [SerializeField]
    private Sprite doubleCherryOnSprite;                      //더블 체리 부스터 켜진 상태 스프라이트
    [SerializeField]
    private Sprite blueberryOffSprite;                        //블루베리 부스터 끄진 상태 스프라이트
    [SerializeField]
    private Sprite blueberryOnSprite;                         //블루베리 부스터 켜진 상태 스프라이트

    private List<IUHUDBoostItem> boostItemPool;               //부스터 아이템 풀

    private IEnumerator Start()
    {
        while (GameObjectSingleton<EventManager>.Loaded == false) { yield return null; }

        InitItemPool();

        EventManager.RegisterListener(EventManager.EVENTTYPE.SkillEnable, SkillEnable);
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillEnable, SkillEnable);
    }

    /// <summary>
    /// 부스터 아이템 풀 초기화
    /// 5개 생성
    /// </summary>
    private void InitItemPool()
    {
        boostItemPool = new List<IUHUDBoostItem>();

        for (int i = 0; i < POOL_SIZE; ++i)
        {
            GameObject instanceObj = Instantiate(boostItemPrefab) as GameObject;
            boostItemPool.Add(instanceObj.GetComponent<IUHUDBoostItem>());
        }
    }

    /// <summary>
    /// 사용하지 않는 부스터 아이템 풀 가져오기
    /// </summary>
    /// <returns></returns>
    private IUHUDBoostItem GetItemFromPool()
    {
        IUHUDBoostItem retItem = null;

        for (int i = 0; i < boostItemPool.Count; ++i)
        {
            if (boostItemPool[i].transform.parent == null)
            {
                retItem = boostItemPool[i];
                break;
            }
        }

        // 풀에 있는 거 모두 사용중이면 새로 만들어서 줌
        if (retItem == null)
        {
            GameObject instanceObj = Instantiate(boostItemPrefab) as GameObject;
            retItem = instanceObj.GetComponent<IUHUDBoostItem>();
            boostItemPool.Add(retItem);
        }

        return retItem;
    }

    /// <summary>
    /// 스킬이 사용 됐을 때, 이벤트 감지
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pars"></param>
    private void SkillEnable(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        SkillEventManager.SkillEventType skillType = (SkillEventManager.SkillEventType)pars[1].ival;

        switch (skillType)
        {
            case SkillEventManager.SkillEventType.InGameGiant:
            case SkillEventManager.SkillEventType.InGameMagnet:
            case SkillEventManager.SkillEventType.InGameFeverRun:
            case SkillEventManager.SkillEventType.InGameShield:
            case SkillEventManager.SkillEventType.InGameDoubleCherry:
            case SkillEventManager.SkillEventType.InGameBlueBerry:
                // 새로운 이벤트 감지
                CheckNewEvent(skillType);
                break;
        }
    }

    /// <summary>
    /// 부스터 스킬이 사용됐을 때, 기존에 사용하던 스킬일 경우 처리하지 않음.
    /// </summary>
    /// <param name="eventType"></param>
    private void CheckNewEvent(SkillEventManager.SkillEventType eventType)
    {
        // UI돌면서 보스터 UI에 중복되는 거 있나 체크함.
        for (int i = 0; i < boostItemPool.Count; ++i)
        {
            // 이미 스킬 부스터 사용중임
            if (boostItemPool[i].EventType == eventType)
            {
                return;
            }
        }

        Sprite onSprite;
        Sprite offSprite;

        GetSkillSprite(eventType, out onSprite, out offSprite);

        GetItemFromPool().InitItem(transform, eventType, onSprite, offSprite);
    }

    /// <summary>
    /// 현재 사용중인 스킬에 따라 스프라이트 리턴
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="onSprite"></param>
    /// <param name="offSprite"></param>
    private void GetSkillSprite(SkillEventManager.SkillEventType eventType, out Sprite onSprite, out Sprite offSprite)
    {
        onSprite = null;
        offSprite = null;

        switch (eventType)
        {
            case SkillEventManager.SkillEventType.InGameFeverRun:           // 피버런 사용시
                onSprite = speedOnSprite;
                offSprite = speedOffSprite;
                break;
            case SkillEventManager.SkillEventType.InGameMagnet:             // 마그넷 사용시
                onSprite = magnetOnSprite;
                offSprite = magnetOffSprite; 
                break ;
            case SkillEventManager.SkillEventType.InGameShield:             // 쉴드 사용시
                onSprite = shieldOnSprite;
                offSprite = shieldOffSprite;
                break;
            case SkillEventManager.SkillEventType.InGameGiant:              // 빅풀버드 사용시
                onSprite = bigOnSprite;
                offSprite = bigOffSprite;
                break;
            case SkillEventManager.SkillEventType.InGameDoubleCherry:       // 더블체리 사용시
                onSprite = doubleCherryOnSprite;
                offSprite = doubleCherryOffSprite;
                break;
            case SkillEventManager.SkillEventType.InGameBlueBerry:          // 블루베리 사용시
                onSprite = blueberryOnSprite;
                offSprite = blueberryOffSprite;
                break;
        }
    }
}
