#if UNITY_ANDROID
#define COMMON_DEBUG_LOG

using UnityEngine;
using Area730.Notifications;

public class LocalNotificationObject : GameObjectSingleton<LocalNotificationObject>
{
////////////////////////////////////////////////////////////////////////////////
// protected members

    protected override void Awake() {
        base.Awake();

        if (Application.isEditor) {
            return;
        }
            
        // cancel all reserved notifications each time when game launched (defalut resident)
        CancelAllNotifications();
    }

////////////////////////////////////////////////////////////////////////////////
// private members

    private void OnApplicationPause(bool pauseStatus)
    {
        if (Application.isEditor) {
            return;
        }
            
        // If the client is restored from the above status
        if(!pauseStatus)
        {
            // cancel all reserved notifications when be restored
            CancelAllNotifications();
        }
        else
        {
            // process when be pausing
            ScheduleNotifications();
        }
    }

    private void OnApplicationQuit()
    {
        CommonDebugLog.Log("OnApplicationQuit");

        if (Application.isEditor)
        {
            return;
        }
            
        // process when quit
        ScheduleNotifications();
    }

    public void SetScheduleNotifications()
    {
        ScheduleNotifications();
    }

    private void ScheduleNotifications()
    {
        AndroidNotifications.clearAll();

        // heart
        LRCooltimeItem item = GameInfoManager.HeartCooltimeItem;
        LRCooltime cooltime = GameInfoManager.GetCoolTime(LRCoolTimeItemType.HEART);
        int lackMaterial = 0;

        if (item != null && GameInfoManager.GetAccount() != null)
        {
            lackMaterial = item.maxAmount - GameInfoManager.GetAccount().heart;
        }

        if (lackMaterial > 0)
        {
            float leftMilliseconds = (cooltime.date - GameInfoManager.CurrentMillis.Millis) / 1000.0f + (lackMaterial - 1) * item.timeInterval;

            if(leftMilliseconds > 5.0f) // only over 5 sec
            {
                NotificationBuilder nb0 = new NotificationBuilder(0, "LINE RUSH", LRLocalize.GetText(LRLanguage.TextType.PUSH_MESSAGE_HEART_FULL));
                nb0.setTicker("LINE RUSH")
                    .setDefaults(-1)
                    .setSmallIcon("ic_stat")
                    .setAlertOnlyOnce(true)
                    .setDelay((long)leftMilliseconds * 1000)
                    .setRepeating(false)
                    .setAutoCancel(true);
                AndroidNotifications.scheduleNotification(nb0.build());
                CommonDebugLog.Log("Scheduled heart Notification after " + leftMilliseconds + " sec");
            }
        }

        // party
        if (GameInfoManager.PartyClose > 0)
        {
            long closedEpochTime = GameInfoManager.PartyClose / 1000 - 30 * 60; // party cooltime 30 min (server value)
            long milliseconds = closedEpochTime - GameInfoManager.CurrentMillis.Millis / 1000;

            if(milliseconds > 5) // only over 5 sec
            {
                NotificationBuilder nb1 = new NotificationBuilder(1, "LINE RUSH", LRLocalize.GetText(LRLanguage.TextType.PUSH_MESSAGE_CHECK_PARTY));
                nb1.setTicker("LINE RUSH")
                    .setDefaults(-1)
                    .setSmallIcon("ic_stat")
                    .setAlertOnlyOnce(true)
                    .setDelay(milliseconds * 1000)
                    .setRepeating(false)
                    .setAutoCancel(true);
                AndroidNotifications.scheduleNotification(nb1.build());
                CommonDebugLog.Log("Scheduled party Notification after " + milliseconds + " sec");
            }
        }
    }

    private void CancelAllNotifications()
    {
        AndroidNotifications.cancelAll();
    }
}
#endif
