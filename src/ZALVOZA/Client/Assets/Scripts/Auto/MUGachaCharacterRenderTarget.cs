/*
 * Spins a gacha character by horizontal pointer drags: a press records the pointer x, and each
 * drag rotates the model by the change since then.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MUGachaCharacterRenderTarget : MonoBehaviour
{
    [SerializeField]
    private MUCharacterControlView characterController;
    [SerializeField]
    private MeshRenderer shadow;

    private float lastMousePosX;

    public void SetCharacter(int id)
    {
        this.characterController.ChangeCharacter(id, LRPopCharacterLayer.POP_CHA_GACHA_LAYER, false);
        this.shadow.gameObject.SetActive(false);
    }

    public void OnPress(BaseEventData data)
    {
        lastMousePosX = Input.mousePosition.x;
    }

    public void OnDrag(BaseEventData data)
    {
        float mousePosX = Input.mousePosition.x;
        // Delta in pixels becomes degrees about Y; moving right from x=100 to 110 gives -10.
        // Saving the new x keeps steps incremental.
        float number = lastMousePosX - mousePosX;

        characterController.transform.Rotate(new Vector3(0, number, 0));
        lastMousePosX = mousePosX;
    }

    public MUCharacterControlView CharacterController
    {
        get { return characterController; }
    }
}
