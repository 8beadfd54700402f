/*
 * Routes UI notifications by event type. Listeners register a delegate for an EVENTTYPE, and
 * InvokeEvent calls every delegate stored under that type with the given parameters. All state
 * lives in one dictionary on the singleton instance, which OnAttached creates, so the instance
 * must be attached before RegisterListener or InvokeEvent is called. The UnregisterListener
 * overloads return quietly when no instance exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEventManager : GameObjectSingleton<UIEventManager>
{
	public enum EVENTTYPE
	{
        UpdateQuestState = 1,
		UpdateMessageState = 2,
		UpdateCharacterState = 3,
		UpdateMaterialState = 4,
		UpdateGachaTicketState = 5,
        UpdateBoostItemState = 6,
        UpdateInviteState = 7,
        UpdateSendHeartState = 8,
        UpdateHeartCoolTimeState = 9,
        UpdateKeyCoolTimeState = 10,
        UpdatePartyTimeState = 11,
        UpdateLobbyTrophyState = 12,
        UpdateCurrencyState = 13,
        UpdateBestInfoState = 14,
        UpdateUserEffectState = 15,
		UpdateThemeState = 16,
        UpdateSelectedTheme = 17,
        UpdateChapter = 18,
        UpdateAccountInfo = 19,
        UpdateMenuGiftPoint = 20,
        UpdateUnlockSlotState = 21,
        UpdateBuffs = 22,
        UpdateLobbyButtons = 23,

        UpdateActionEvents = 51,
        UpdateChallengeEvent = 52,

		OnCompleteHideLoading = 101,    // when first HideProgress
		DownloadProgress = 102,

		LineLoginResult = 201,
		LineLoginProcess = 202,
		
		CheckTutorial = 301,
		DoneTutorial = 302,
		
        ForceClickUpgradeScoreButton = 401,
        ForceClickUpgradeCherryButton = 402,
        ForceClickUpgradeHpButton = 403,
	}
	
	public delegate void EventDelegate(EVENTTYPE type, params EventParam[] pars);
	 
	/// <summary>
	/// Compares event types by value, so dictionary keys match exactly as the enum values do.
	/// </summary>
	private class EventComparer : IEqualityComparer<EVENTTYPE>
	{
	    public bool Equals(EVENTTYPE t1, EVENTTYPE t2)
	    {
	        return t1 == t2;
	    }
	 
	    public int GetHashCode(EVENTTYPE t)
	    {
	        return t.GetHashCode();
	    }
	}
	
	Dictionary<EVENTTYPE, EventDelegate> eventDelegates;
     
    public static void RegisterListener(EVENTTYPE type, EventDelegate listener)
    {
        // A key can remain with a null delegate after the listener-only UnregisterListener, so the
        // code checks both that the key exists and that its value is non-null before combining.
        if(_inst.eventDelegates.ContainsKey(type) && _inst.eventDelegates[type] != null)
        {
            // Delegates are equal when they share target and method, so registering the same
            // instance method twice for one type logs an error and keeps a single copy instead of
            // calling it twice per event.
            if(System.Array.Exists(_inst.eventDelegates[type].GetInvocationList(), delegate (System.Delegate p) { return p.Equals(listener); }))
            {
                Debug.LogError("Already registered listener : " + listener.Method.ReflectedType.Name + "." + listener.Method.Name);
                return;
            }
            
            _inst.eventDelegates[type]+=listener;
        }
        else _inst.eventDelegates[type]=listener;
    }
     
    public static void UnregisterListener(EVENTTYPE type, EventDelegate listener)
    {
        if(_inst == null)   return;
        
        if(_inst.eventDelegates.ContainsKey(type))
        {
            EventDelegate del = _inst.eventDelegates[type];
            
            del -= listener;
            
            // Removing the last listener leaves null, and the key is then dropped so no empty
            // entry remains.
            if(del == null)
            {
                _inst.eventDelegates.Remove(type);
            }
            else
            {
                _inst.eventDelegates[type] = del;
            }
        }
    }
     
    public static void UnregisterListener(EventDelegate listener)
    {
        if(_inst == null)   return;

        // The keys are copied first because assigning through the indexer while enumerating Keys
        // would invalidate the enumeration. Unlike the per-type overload, this one leaves keys
        // whose delegate becomes null, and RegisterListener and InvokeEvent both handle that.
        EVENTTYPE[] keys = new EVENTTYPE[_inst.eventDelegates.Count];
 
        _inst.eventDelegates.Keys.CopyTo(keys, 0);
         
        for(int i = 0; i < keys.Length; ++i)
        {
            _inst.eventDelegates[keys[i]] -= listener;
        }
    }

    public static void InvokeEvent(EVENTTYPE type, params EventParam[] pars)
    {
        if(_inst.eventDelegates.ContainsKey(type))
        {
            if(_inst.eventDelegates[type] != null)
            {
                // Listeners run synchronously in registration order, and an exception in one stops
                // the rest.
                _inst.eventDelegates[type](type, pars);
            }
        }
    }
     
    override protected void OnAttached()
    {
        eventDelegates = new Dictionary<EVENTTYPE, EventDelegate>(new EventComparer());
    }
}
