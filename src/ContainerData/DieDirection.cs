/*
 * Picks and plays a death reaction when the player crashes. Awake turns the serialized
 * per-MoveState lists of DieInfo into a dictionary and gathers the names of Idle clips from the
 * first Animation found in the hierarchy. ShowDie and showDieStagemission each choose a random
 * DieInfo for a movement state, falling back to the MoveState.None list, then report it and play
 * its sounds. With no usable list, they play the generic crash sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DieDirection : MonoBehaviour {
#region [Serialize Data]
    [Serializable]
    public class DieInfoData {
        public MoveState state;
        public List<DieInfo> datas;

        public DieInfoData(MoveState state, List<DieInfo> datas) {
            this.state = state;
            this.datas = datas;
        }
    }

    [SerializeField, HideInInspector]
    private List<DieInfoData> dieDatas;

    public List<DieInfoData> DieDatas {
        get { return dieDatas; }
        set { dieDatas = value; }
    }
#endregion

    private Dictionary<MoveState, List<DieInfo>> dieDataDic;

    // animation
    private Animation anim;
    string[] idleAnimName;

    private void Awake() {
        dieDataDic = new Dictionary<MoveState, List<DieInfo>>();
        // Dictionary.Add throws if two entries share a MoveState, so each state may appear only
        // once in dieDatas.
        for (int i = 0; i < dieDatas.Count; i++) {
            dieDataDic.Add(dieDatas[i].state, dieDatas[i].datas);
        }

        anim = CommonUtil.GetFirstComponent<Animation>(transform);
        if (null != anim) {
            List<string> names = new List<string>();

            // Iterating an Animation yields its AnimationStates; names containing "Idle"
            // (case-sensitive) are kept. idleAnimName stays null when no Animation is found.
            foreach (AnimationState state in anim) {
                if (state.name.Contains("Idle")) {
                    names.Add(state.name);
                }
            }

            idleAnimName = names.ToArray();
        }
    }

    void Start() 
    {
    }

    public void ShowDie() {
        ShowDie(MoveState.None);
    }

    public void ShowDie(MoveState _eState) {
        MoveState state;
        // MoveState.None means the player's current animation state is used.
        if (_eState == MoveState.None) {
            state = PlayerController.Ani.State;
        }
        else {
            state = _eState;
        }

        List<DieInfo> list = null;
        // An absent or empty list for the state falls back to the None list; if that is also
        // unusable, only the generic crash sound plays and CrashObstacle is raised with null
        // parameters.
        if (!dieDataDic.TryGetValue(state, out list) || list.Count ==0) {
            if (!dieDataDic.TryGetValue(MoveState.None, out list) || list.Count == 0) {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_o_crash));
                EventManager.InvokeEvent(EventManager.EVENTTYPE.CrashObstacle, null);
                return;
            }

            state = MoveState.None;
        }
        
        // Random.Range with int arguments excludes the max, so the index always falls inside the
        // non-empty list.
        int index = UnityEngine.Random.Range(0, list.Count);
        DieInfo data = list[index];
        string postfix = InGameManager.GetPostFix();

        // The event carries the chosen DieInfo and fires before any sound plays.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.CrashObstacle, new EventParam[] { new EventParam(data) });

        // A category of 0 means no sound is set. The character sound name gets the InGameManager
        // postfix, so itemName "x" with postfix "y" plays "x_y".
        if (data.charSound != null && data.charSound.category != 0) {
            GameObjectSingleton<SoundManager>.Instance.Play(String.Format("{0}_{1}", data.charSound.itemName, postfix));
        }

        // Without a clash sound, the generic obstacle crash sound plays instead.
        if (data.clashSound != null && data.clashSound.category != 0) {
            GameObjectSingleton<SoundManager>.Instance.Play(data.clashSound.itemName);
        }
        else {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_o_crash));
        }
    }

    /// <summary>
    /// Uses the same selection, always from the current player state, but hands the DieInfo to
    /// PlayerController.Die.DieStagemission instead of raising an event. It plays the character
    /// sound through InGameManager.PlayCharacterSound with the bare itemName.
    /// </summary>
    public void showDieStagemission() {

        MoveState state = PlayerController.Ani.State;

        List<DieInfo> list = null;
        if (!dieDataDic.TryGetValue(state, out list) || list.Count == 0) {
            if (!dieDataDic.TryGetValue(MoveState.None, out list) || list.Count == 0) {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_o_crash));
                EventManager.InvokeEvent(EventManager.EVENTTYPE.CrashObstacle, null);
                return;
            }

            state = MoveState.None;
        }
        int index = UnityEngine.Random.Range(0, list.Count);
        DieInfo data = list[index];


        PlayerController.Die.DieStagemission(data);


        if (data.clashSound != null && data.clashSound.category != 0)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(data.clashSound.itemName);
        }
        else
        {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_o_crash));
        }
        if (data.charSound != null && data.charSound.category != 0)
        {
            InGameManager.PlayCharacterSound(data.charSound.itemName, false);
        }
    }

    private void SetIdleAnimation() {
        if (anim != null && idleAnimName.Length > 0) {
            anim.Play(idleAnimName[UnityEngine.Random.Range(0, idleAnimName.Length)]);
        }
    }
}
