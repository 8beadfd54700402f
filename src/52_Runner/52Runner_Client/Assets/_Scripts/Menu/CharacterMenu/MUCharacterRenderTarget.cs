/*
 * Stage for the 3D character. ShowRunner displays the current runner through
 * MUCharacterControlView and ties the shadow to an object named Bip001. Press and drag rotate the
 * model around Y, and a tap that was not a drag opens the runner's character popup.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public class MUCharacterRenderTarget : MonoBehaviour
{
    [SerializeField]
    private MUCharacterControlView characterController;

    [SerializeField]
    private MeshRenderer shadow;


    private float lastMousePosX;


    private bool dragging;

    public void ShowRunner()
    {
        try
        {
            LRCharacter runner = GameInfoManager.GetCharacter(GameInfoManager.Runner);

            SetCharacter(runner.itemId, LRPopCharacterLayer.NONE);

            AdjustShadow();
        }
        catch (Exception e)
        {
            CommonDebugLog.Log(e.StackTrace);
            // Any exception in the runner lookup or load is logged, and the fixed character id
            // 200000 is shown instead.
            SetCharacter(200000, LRPopCharacterLayer.NONE);
            AdjustShadow();
        }


    }

    public void SetCharacter(int id, LRPopCharacterLayer popLayer)
    {
        // Always turns on the automatic special action after loading.
        characterController.ChangeCharacter(id, popLayer, true);
    }

    public void OnPress(UnityEngine.EventSystems.BaseEventData data)
    {

        // Each press clears dragging, so OnClickCharacter can tell a tap from the end of a drag.
        dragging = false;
        lastMousePosX = Input.mousePosition.x;

    }

    public void OnDrag(UnityEngine.EventSystems.BaseEventData data)
    {

        dragging = true;
        float pos = Input.mousePosition.x;
        // Horizontal pixel movement becomes degrees of Y rotation: moving from x 300 to 290
        // rotates by +10.
        float rotationZ = lastMousePosX - pos;
        characterController.transform.Rotate(new Vector3(0, rotationZ, 0));
        lastMousePosX = pos;
    }

    public void OnClickCharacter()
    {
        if (!dragging)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_button_1));
            MUCharacterPop.ShowPop(GameInfoManager.GetCharacter(GameInfoManager.Runner), false, true);
        }
    }

    public void ResetRotate()
    {
        characterController.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    public MUCharacterControlView CharacterController { get { return characterController; } }

    public void AdjustShadow()
    {
        if (characterController == null)
        {
            return;
        }

        if (shadow == null)
        {
            return;
        }

        // Searches the whole scene by name; if the controller, the shadow or that object is
        // missing, the shadow is left as it is.
        GameObject root = GameObject.Find("Bip001");
        if (root == null)
        {
            return;
        }

        ShadowFollow follow = shadow.gameObject.AddComponent<ShadowFollow>();
        follow.SetTransform(root.transform);
    }
}
