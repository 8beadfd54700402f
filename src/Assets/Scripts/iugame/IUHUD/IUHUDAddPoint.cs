/*
 * Shows a floating "+N" score text over the player's on-screen position whenever an AddScore event
 * fires. Start waits for the EventManager singleton to load, registers the listener, then builds a
 * pool of ten text objects; OnDestroy unregisters it. Each event reuses an idle pooled object or
 * adds a new one, places it, then tweens it up and to the right while fading it out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IUHUDAddPoint : MonoBehaviour
{
    private const int PRELOAD_COUNT = 10;

    public GameObject textPrefab;

    private Camera ui2dCamera;

    List<GameObject> textInstances;

    private readonly Vector3 PLAYER_POS_OFFSET = new Vector3(0.0f, 0.0f, 0.0f);

    private IEnumerator Start()
    {
        // Polls once per frame until the EventManager singleton reports it is loaded, and only
        // then registers.
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }

        EventManager.RegisterListener(EventManager.EVENTTYPE.AddScore, AddScore);

        InitData();
    }

    private void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.AddScore, AddScore);
    }

    private void InitData()
    {
        ui2dCamera = IUMain.UIMainCamera;

        textInstances = new List<GameObject>();

        for (int i = 0; i < PRELOAD_COUNT; i++)
        {
            textInstances.Add(GetInstanceFromPrefab(textPrefab, transform));
        }
    }

    /// <summary>
    /// An instance counts as free when its position tween is not playing; if every one is busy the
    /// pool grows by one and never shrinks.
    /// </summary>
    private GameObject GetTextInstance()
    {
        for (int i = 0; i < textInstances.Count; i++)
        {
            if (!textInstances[i].GetComponent<STweenPosition>().IsPlaying())
            {
                return textInstances[i];
            }
        }

        GameObject go = GetInstanceFromPrefab(textPrefab, transform);

        textInstances.Add(go);

        return go;
    }

    /// <summary>
    /// pars[0].fval is the score and is read unconditionally; pars[2].bval enables a sound, chosen
    /// by pars[4].ival or else the bonus-score sound; pars[3].oval gives the colour, defaulting to
    /// white.
    /// </summary>
    private void AddScore(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        Color c = Color.white;

        if (pars.Length >= 3 && pars[2].bval)
        {
            if (pars.Length >= 5)
            {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString((eSoundUI)pars[4].ival));
            }
            else
            {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_bonus_score));
            }
        }

        if (pars.Length >= 4)
        {
            c = (Color)pars[3].oval;
        }

        GameObject go = GetTextInstance();

        // "n0" adds group separators and no decimals, so 1234.6 shows as "+1,235".
        go.GetComponent<Text>().text = string.Format("+{0}", pars[0].fval.ToString("n0"));

        go.transform.position = GetCharacter2DPosition();

        go.GetComponent<CanvasGroup>().alpha = 0.0f;

        go.GetComponent<Text>().color = c;

        // Local position (10, 20) gives start (10, 120) and end (60, 320).
        Vector3 start = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y + 100f, 0f);

        Vector3 end = new Vector3(start.x + 50, start.y + 200, 0f);

        go.GetComponent<STweenPosition>().Begin(start, end, SimpleTweener.EasingType.LinearEasing);

        go.GetComponent<STweenAlpha>().Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
    }

    private Vector3 GetCharacter2DPosition()
    {
        Vector3 spherePos = PlayerController.RigidbodyTransform.position;

        // Maps the player through the gameplay camera's viewport into the UI camera's world space
        // so the text sits over the player on screen.
        Vector3 position = ui2dCamera.ViewportToWorldPoint(CameraSelector.MainCamera.WorldToViewportPoint(spherePos));

        position.z = 0.0f;

        position = position + PLAYER_POS_OFFSET;

        return position;
    }

    private GameObject GetInstanceFromPrefab(GameObject prefab, Transform parent)
    {
        GameObject go = MonoBehaviour.Instantiate(prefab) as GameObject;

        // Zero offsets put the rect's edges on its anchors within the parent.
        go.GetComponent<RectTransform>().SetParent(parent);
        go.GetComponent<RectTransform>().localPosition = Vector3.zero;
        go.GetComponent<RectTransform>().localScale = Vector3.one;
        go.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        go.GetComponent<RectTransform>().offsetMin = Vector2.zero;

        return go;
    }
}
