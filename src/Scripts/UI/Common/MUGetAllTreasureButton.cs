/*
 * Holds references to a canvas group, a button, a label and a particle effect, plus fields for
 * drag position and alpha; its update, drag and click handlers have empty bodies.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MUGetAllTreasureButton : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup canvasGroup;
    [SerializeField]
    private UEButton button;
    [SerializeField]
    private Text text;
    [SerializeField]
    private ParticleSystem fx;

    private float lastMousePosX;
    private float alpha;

    void Update()
    {
    }

    public void OnDrag(BaseEventData data)
    {
    }

    public void OnClickGetAll()
    {
    }
}
