using UnityEngine;

/// <summary>
/// 특수 챌린지 UI Tween 효과 SE를 위한 Script
/// 각 애니메이션에서 특정 프레임에 호출됨.
/// </summary>
public class MUSpecialChallengeAnimationEvent : MonoBehaviour
{
    public void Box_Open()
    {
        SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_capsule_open));
    }

    public void Cheer_Up()
    {
        SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_v_cheer));
    }
}
