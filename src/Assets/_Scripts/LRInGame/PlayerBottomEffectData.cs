/*
 * Serializable pairing of character ID list with a slide particle attachment setting.
 */
using System.Collections.Generic;

[System.Serializable]
public class PlayerBottomEffectData
{
    public List<int> m_ParticleSlideCharacter = null;        // 슬라이드와 어울리는 캐릭터ID 리스트
    public AttachParticleNodeInfoSearch m_AttachParticleSlide = null;
}
