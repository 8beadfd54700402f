/*
 * Connects fade requests to the event system: FadeIn and FadeOut store a completion callback and
 * raise FadeRequest, and when a FadeFinished event arrives the stored callback runs.
 */
using UnityEngine;
using System.Collections;

//////////////
// INFO
// 
// Screen을 fade, transition, effect하기 위한 스크립트에 대한.
//
////////////////

public class ScreenManager : GameObjectSingleton<ScreenManager>
{
    /// <summary>
    /// One shared callback. Each FadeIn or FadeOut overwrites it, and it stays until the next one,
    /// so only the latest request's callback runs.
    /// </summary>
    private static DefCallbackDelegate	OnCompleteDelegate_;

    // Use this for initialization
    IEnumerator Start()
    {
        // Registration waits one frame at a time until EventManager reports it is loaded.
        while (!EventManager.Loaded)
            yield return null;

        EventManager.RegisterListener(EventManager.EVENTTYPE.FadeFinished, OnFadeMoveFinished);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        EventManager.UnregisterListener(EventManager.EVENTTYPE.FadeFinished, OnFadeMoveFinished);
    }

    public void OnFadeMoveFinished(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        if (OnCompleteDelegate_ != null)
            OnCompleteDelegate_();
    }

	//ScreenFader로 효과 접근.
    public enum FADINGSTYLE
    {
        Default, // defualt
        Glow,// dropping color
    }

	public delegate void DefCallbackDelegate();

    //IN 관련.
    public static void FadeIn(FADINGSTYLE style, Color fadeColor, DefCallbackDelegate OnCompleteDelegate = null, bool immediateFlag = false, float time = 1.0f)
    {
        OnCompleteDelegate_ = OnCompleteDelegate;
        // Parameters go in order: true for fading in, then the duration, then the immediate flag.
        // FadeOut sends false in the first slot.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.FadeRequest, (EventParam)true, (EventParam)time, (EventParam)immediateFlag);
    }

    //OUT
    public static void FadeOut(FADINGSTYLE style, Color fadeColor, DefCallbackDelegate OnCompleteDelegate = null, bool immadiateFlag = false, float time = 1.0f)
    {
        OnCompleteDelegate_ = OnCompleteDelegate;
        EventManager.InvokeEvent(EventManager.EVENTTYPE.FadeRequest, (EventParam)false, (EventParam)time, (EventParam)immadiateFlag);
    }
}
