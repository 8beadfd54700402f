/*
 * Connects a beginner HUD to EventManager. Once the manager reports Loaded it registers for
 * obstacle-crash and game-over events, and both of these, like Start itself, route to UpdateLife.
 * OnDestroy removes the same two listeners.
 */
using UnityEngine;
using System.Collections;

public class IUHUDBeginner : MonoBehaviour
{
	public CanvasRenderer[] onImages;
	
	/// <summary>
	/// Registration waits a frame at a time until the EventManager singleton reports Loaded.
	/// </summary>
	private IEnumerator Start ()
	{
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }

        EventManager.RegisterListener(EventManager.EVENTTYPE.BeginnerObstacleCrash, new EventManager.EventDelegate(BeginnerObstacleCrash));
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, new EventManager.EventDelegate(GameOver));
		
		UpdateLife ();
	}
	
	private void OnDestroy ()
	{
		EventManager.UnregisterListener (EventManager.EVENTTYPE.BeginnerObstacleCrash, new EventManager.EventDelegate (BeginnerObstacleCrash));
		EventManager.UnregisterListener (EventManager.EVENTTYPE.GameOver, new EventManager.EventDelegate (GameOver));
	}
	
	private void BeginnerObstacleCrash (EventManager.EVENTTYPE type, params EventParam[] param)
	{
		UpdateLife ();
	}
	
	private void GameOver (EventManager.EVENTTYPE type, params EventParam[] param)
	{
		UpdateLife ();
	}
	
	private void UpdateLife ()
	{
	}
}
