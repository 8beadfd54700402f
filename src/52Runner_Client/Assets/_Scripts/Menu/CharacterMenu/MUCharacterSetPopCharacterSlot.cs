/*
 * Draws one lineup slot in the set popup: a character's masked thumbnail, or a plus or lock icon
 * when empty. The highlight effect shows only for unlocked, selectable slots. Unlock plays a timed
 * animation that ends showing the plus icon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MUCharacterSetPopCharacterSlot : MonoBehaviour
{
    [SerializeField]
    private Image thumbImage;

    [SerializeField]
    private GameObject plusObject;

    [SerializeField]
    private GameObject lockedObject;

    [SerializeField]
    private GameObject slotEffect;

    [SerializeField]
    private Animator unlockAnimator;

    [SerializeField]
    private ParticleSystem unlockParticle;

    private LRCharacter character;
    private bool locked;
    private bool selectable;

    public void Init(LRCharacter cha, bool locked, bool selectable)
    {
        character = cha;
        this.locked = locked;
        this.selectable = selectable;
        SetData();

    }

    public void Unlock()
    {
        StartCoroutine(PlayUnlock());
    }


    private void SetData()
    {
        if (character == null)
        {
            // With a character, the lock icon is hidden even if locked is true; locked only
            // chooses between plus and lock for an empty slot.
            thumbImage.enabled = false;

            plusObject.SetActive(!locked);
            lockedObject.SetActive(locked);
        }
        else
        {
            plusObject.SetActive(false);
            lockedObject.SetActive(false);

            thumbImage.enabled = true;
            thumbImage.sprite = MUCharacterSpriteManager.GetMaskedSprite(character.itemId);
            thumbImage.SetNativeSize();
        }

        slotEffect.SetActive(!locked && selectable);
    }

    private IEnumerator PlayUnlock()
    {
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ready_relay_unlock));
        unlockAnimator.Play("Open");
        // Timeline: the sound and "Open" animation start at once, particles follow after 0.5 s,
        // and the plus icon replaces the lock after 2.5 s in total.
        yield return new WaitForSeconds(.5f);
        unlockParticle.Play(true);
        yield return new WaitForSeconds(2f);
        plusObject.SetActive(true);
        lockedObject.SetActive(false);
    }
}
