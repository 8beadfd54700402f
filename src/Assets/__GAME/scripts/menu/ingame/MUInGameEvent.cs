/*
 * Badge for an in-game coin bonus event. Setting GameEvent shows 30% or 50% for the COIN_30 and
 * COIN_50 categories and fills the remaining-time text. Update then refreshes that text once per
 * whole second of level time. When the end time passes, the event is dropped and the badge hides
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUInGameEvent : MonoBehaviour
{

    [SerializeField]
    private Image typeImage;

    [SerializeField]
    private Text valueText;

    [SerializeField]
    private Text timeText;

    private LRGameEvent gameEvent;

    private int lastSecond;

    private void Update()
    {
        if (gameEvent != null && (int)Time.timeSinceLevelLoad != lastSecond)
        {
            UpdateTime();
            lastSecond = (int)Time.timeSinceLevelLoad;
        }
    }

    public LRGameEvent GameEvent
    {
        set
        {
            gameEvent = value;
            SetData();            
        }
    }

    private void SetData()
    {
        // Other categories leave both texts unchanged.
        if (gameEvent.category == GameEventCategory.COIN_30)
        {
            valueText.text = "30%";
            UpdateTime();
        }
        else if(gameEvent.category == GameEventCategory.COIN_50)
        {
            valueText.text = "50%";
            UpdateTime();
        }
    }

    private void UpdateTime()
    {
        // pEnd is compared with the current time in milliseconds. Once it is no longer later,
        // gameEvent is cleared so that Update stops ticking.
        if (gameEvent.pEnd > GameInfoManager.CurrentMillis.Millis)
        {
            timeText.text = StringUtil.GetLeftTimeText(gameEvent.pEnd);
        }
        else
        {
            gameEvent = null;
            gameObject.SetActive(false);
        }
    }
}
