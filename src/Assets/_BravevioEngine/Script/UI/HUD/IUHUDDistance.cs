/*
 * Moves a marker upward and updates a remaining-distance label as stage mission progress events
 * arrive. Start waits for EventManager to load, registers the listener, then stores the marker's
 * starting y, which every update lerps from.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;

public class IUHUDDistance : MonoBehaviour
{
    /// <summary>
    /// Total upward travel of the marker, in anchored units, between zero and full progress.
    /// </summary>
    private const float END_POS_Y = 200;
    private const int PRELOAD_COUNT = 10;

    [SerializeField]
    private RectTransform runTransform;                                 //거리에 따라 이동할 오브젝트
    [SerializeField]
    private Text distanceText;                                          //거리 텍스트

    private Camera ui2dCamera;
    private List<GameObject> textInstances;
    private float originYPosition;

    private IEnumerator Start()
    {
        while (GameObjectSingleton<EventManager>.Loaded == false) { yield return null; }

        EventManager.RegisterListener(EventManager.EVENTTYPE.StagemissionMoveDiatance, ThemeDistanceState);

        InitData();
    }

	void OnDestroy()
	{
		EventManager.UnregisterListener (EventManager.EVENTTYPE.StagemissionMoveDiatance, ThemeDistanceState);
	}

    void InitData()
    {
        // Alpha 0 only hides the HUD outside stage mission mode; it still receives events.
        GetComponent<CanvasGroup>().alpha = InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION ? 1 : 0;
        originYPosition = runTransform.anchoredPosition.y;
    }
    
    void ThemeDistanceState(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        float progressDiatance = pars[0].fval;
        float stagemissionDistance = pars[1].fval;
        // Example: with origin 50 and progress 250 of 1000, y = 50 + 200 × 0.25 = 100; Lerp clamps
        // overshoot to 250.
        float yPosition = Mathf.Lerp(originYPosition, originYPosition + END_POS_Y, progressDiatance / stagemissionDistance);
        runTransform.anchoredPosition = new Vector2(0, yPosition);

        float distance = stagemissionDistance - progressDiatance;
        if(distance < 0.0f)
        {
            distance = 0.0f;
        }

        // Example: 1520 gives "1.5k", and 999.6 rounds to "1000m".
        if(distance > 1000.0f)
        {
            distanceText.text = string.Format("{0:F1}k",(distance / 1000.0f));
        }
        else
        {
            distanceText.text = string.Format("{0:0}m", distance);
        }
    }
}
