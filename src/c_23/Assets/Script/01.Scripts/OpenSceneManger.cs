/*
 * Plays the opening cutscene before a race. SetOpeningCut turns off idle running and fall death,
 * instantiates the boss, camera and character path prefabs, reads their Animation components,
 * spawns the boss model on the boss path, records the character's parent and starts five
 * coroutines that share these fields. Each coroutine runs up to its first wait inside
 * StartCoroutine. The timeline is: 0 s the paths play, 1.666 s boss sally, 2.1 s run idle, 4.0 s
 * start voice, 4.5 s character back on its path with camera and character paths destroyed, 5.1 s
 * boss removed and gameplay restored, 5.2 s music.
 */
using System.Collections;
using UnityEngine;

public class OpenSceneManager : GameObjectSingleton<OpenSceneManager>
{
    /// <summary>
    /// Parent of the character before the cutscene; runOpenningAnim puts the character back under
    /// it at 4.5 s.
    /// </summary>
    Transform prevMovePath;       // 지금은 캐릭터 구간만 사용!
    GameObject bossPathObject;
    GameObject camPathObject;
    GameObject characterPathObject;
    CtrlBossBase ctrlBoss;
    Animation A_IngameStart_Boss_Path;
    Animation A_IngameStart_Cam_Path;
    Animation A_IngameStart_CH_Path;

    public void SetOpeningCut()
    {
        //멈춰있는 경주장을 위해 Idle모션을 잠시 끔.
        PlayerController.RunCtrl.RunIdle = false;
        //쓰레기 구덩이 생겨서 넘어지는거 방지
        PlayerController.Die.EnableFallDie = false;
        // Theme 2 loads a separate boss path prefab with a _C suffix, and every other theme shares
        // one prefab.
        if(InGameParameters.ThemeId == 2)
        {
            this.bossPathObject = Instantiate(AssetBundleManager.ResourcesLoad<GameObject>("01_Prefabs/14_IngameStart/O_IngameStart_Boss_Path_C")) as GameObject;
        }
        else
        {
            this.bossPathObject = Instantiate(AssetBundleManager.ResourcesLoad<GameObject>("01_Prefabs/14_IngameStart/O_IngameStart_Boss_Path")) as GameObject;
        }

        this.camPathObject = Instantiate(AssetBundleManager.ResourcesLoad<GameObject>("01_Prefabs/14_IngameStart/O_IngameStart_Cam_Path")) as GameObject;
        this.characterPathObject = Instantiate(AssetBundleManager.ResourcesLoad<GameObject>("01_Prefabs/14_IngameStart/O_IngameStart_CH_Path")) as GameObject;

        // All three paths get the same position, so the boss, camera and character animations
        // share one origin.
        this.camPathObject.transform.localPosition = new Vector3(0, 0, 97);
        this.bossPathObject.transform.localPosition = new Vector3(0, 0, 97);
        this.characterPathObject.transform.localPosition = new Vector3(0, 0, 97);

        // These lookups must come before TrySpawnBoss, which parents the boss to the boss path's
        // Animation transform.
        this.A_IngameStart_Boss_Path = bossPathObject.GetComponentInChildren<Animation>();
        this.A_IngameStart_Cam_Path = camPathObject.GetComponentInChildren<Animation>();
        this.A_IngameStart_CH_Path = characterPathObject.GetComponentInChildren<Animation>();

        TrySpawnBoss();
        // Read before RunOpeningMove because CharMoveControl reparents the character before its
        // first wait, which means during the StartCoroutine call itself.
        this.prevMovePath = PlayerController.CharTransform.parent;
        RunOpeningMove();
        SoundManager.Instance.IsEffectPlay = MUPreference.GetSoundFX();
        // The opening sound plays only when background music is enabled; WEST and GHOST use ani_3,
        // and every other theme uses ani_1.
        if (MUPreference.GetSoundBGM() == true)
        {
            switch ((LRThemeNo)InGameParameters.ThemeId)
            {
                case LRThemeNo.GARDEN:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_start_ani_1));
                    break;
                case LRThemeNo.SPACE:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_start_ani_1));
                    break;
                case LRThemeNo.WEST:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_start_ani_3));
                    break;
                case LRThemeNo.FOREST:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_start_ani_1));
                    break;
                case LRThemeNo.GHOST:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_start_ani_3));
                    break;
                default:
                    SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_start_ani_1));
                    break;
            }
        }
    }

    /// <summary>
    /// All five coroutines start in the same frame, so every wait below is measured from this call.
    /// </summary>
    void RunOpeningMove()
    {
        StartCoroutine(SoundControl());
        StartCoroutine(runOpenningAnim());
        StartCoroutine(CharMoveControl());
        StartCoroutine(BossMoveControl());
        StartCoroutine(SallyMoveControl());
    }

    /// <summary>
    /// Called at 4.5 s, after the character has been moved back to prevMovePath, so destroying the
    /// character path does not take the character with it.
    /// </summary>
    void clearOpenSceneObject()
    {
        Destroy(camPathObject);
        Destroy(characterPathObject);
        camPathObject = null;
        characterPathObject = null;
    }

    /// <summary>
    /// Runs 0.6 s after clearOpenSceneObject, so the boss is still present just after the run
    /// camera is selected; it is detached from the boss path before both are destroyed.
    /// </summary>
    void clearOpenSceneObject2()
    {
        this.ctrlBoss.transform.parent = null;
        Destroy(ctrlBoss.gameObject);
        Destroy(bossPathObject);
        ctrlBoss = null;
        bossPathObject = null;
    }

    /// <summary>
    /// Instantiates the boss prefab under the boss path animation at zero offset, disables its
    /// controller, applies a per-theme pose to the boss root or its modeler, and hides its bottom
    /// shadow.
    /// </summary>
    void TrySpawnBoss()
    {
        //모델링만 사용하자.
        GameObject bossObj = Instantiate(MapFileManager.BossInfo.prefab) as GameObject;

        bossObj.transform.parent = this.A_IngameStart_Boss_Path.transform;
        bossObj.transform.localPosition = Vector3.zero;
        bossObj.transform.localRotation = new Quaternion(18, 180, 2, 0);
        bossObj.transform.localScale = Vector3.one;

        if(bossObj != null)
        {
            this.ctrlBoss = bossObj.GetComponent<CtrlBossBase>();
            this.ctrlBoss.enabled = false;    // 보스가 움직이기 시작하면 안됨.
            switch((LRThemeNo)InGameParameters.ThemeId)
            {
                case LRThemeNo.GARDEN:
                case LRThemeNo.FOREST:
                    this.ctrlBoss.objModeler.localRotation = new Quaternion(0, 180, 0, 0);
                    break;
                case LRThemeNo.SPACE:
                case LRThemeNo.GHOST:
                    this.ctrlBoss.objModeler.localPosition = new Vector3(0, -3.5f, 0);
                    break;
                case LRThemeNo.WEST:
                    // WEST copies local poses from named children of the boss path instance: one
                    // name sets the boss root and the other sets its modeler; if a name occurs
                    // more than once, the last match wins.
                    Transform[] bossTr = this.bossPathObject.GetComponentsInChildren<Transform>();
                    for(int i=0; i < bossTr.Length; i++)
                    {
                        if (bossTr[i].name.Equals("O_NP_BO_C_00_"))
                        {
                            this.ctrlBoss.transform.localRotation = bossTr[i].localRotation;
                            this.ctrlBoss.transform.localPosition = bossTr[i].localPosition;
                        }
                        else if (bossTr[i].name.Equals("NP_BO_C_00_"))
                        { 
                            this.ctrlBoss.objModeler.localRotation = bossTr[i].localRotation;
                            this.ctrlBoss.objModeler.localPosition = bossTr[i].localPosition;
                        }
                    }
                    break;
            }
        }
        ctrlBoss.hideBottomShadow();
    }

    // 캐릭터
    IEnumerator CharMoveControl()
    {
        // The character rides the character path at its origin until runOpenningAnim restores the
        // original parent at 4.5 s.
        PlayerController.Ani.IngameStartAnim();
        PlayerController.CharTransform.parent = this.A_IngameStart_CH_Path.transform;
        PlayerController.CharTransform.localPosition = Vector3.zero;

        yield return new WaitForSeconds(2.1f);
        // At 2.1 s, runner item ids 230001 and 230002 pass 0 to Run_Idle, and all other ids pass
        // 2.
        switch (InGameParameters.Runner.itemId)
        {
            //스파키 모습일 때, 걷는 동작이 없어져서 RunIdle값 False로 반환
            case 230001:
            case 230002:
                PlayerController.RunCtrl.Run_Idle(0);
                break;
            default:
                PlayerController.RunCtrl.Run_Idle(2f);
                break;
        }
    }

    /// <summary>
    /// Plays the start voice at 4.0 s. At 5.2 s it copies the music flag from the preference,
    /// starts the BGM and fades it in over 1 s when a current track exists.
    /// </summary>
    IEnumerator SoundControl()
    {
        yield return new WaitForSeconds(4.0f);
        string key = ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.game_c_start);

        InGameManager.PlayCharacterSound(key, true);

        yield return new WaitForSeconds(1.2f);
        SoundManager.Instance.IsMusicPlay = MUPreference.GetSoundBGM();
        SoundManager.Instance.PlayBGM(InGameParameters.BGM);
        if (SoundManager.Instance.CurrentBGM != null)
        {
            SoundManager.Instance.CurrentBGM.FadeIn(1f);
        }
    }
    
    IEnumerator runOpenningAnim()
    {
        // Any path whose Animation was not found is skipped; the others start together.
        if (this.A_IngameStart_Boss_Path != null) this.A_IngameStart_Boss_Path.Play();
        if (this.A_IngameStart_Cam_Path != null) this.A_IngameStart_Cam_Path.Play();
        if (this.A_IngameStart_CH_Path != null) this.A_IngameStart_CH_Path.Play();

        yield return new WaitForSeconds(4.5f);
        //원래 경로로 되돌리고!
        PlayerController.CharTransform.parent = this.prevMovePath;
        PlayerController.CharTransform.localPosition = Vector3.zero;

        // The order here is: switch to the run camera, remove the cutscene paths, then resume the
        // run path and seek it to 0.99.
        CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Run);
        clearOpenSceneObject();
        PlayerController.RunCtrl.Path.Resume();
        PlayerController.RunCtrl.Seek(0.99f);
        yield return new WaitForSeconds(0.6f);
        clearOpenSceneObject2();
        // 스위치 맵(테마 1, 4)에서는 좌우반전.
        if (InGameParameters.ThemeId == 1 || InGameParameters.ThemeId == 4)
        {
            PlayerController.Input.ReverseSwipe = false;
        }
        //정상적으로 상자가 움직이도록 바꿈.
        PlayerController.RunCtrl.RunIdle = true;
        PlayerController.Die.EnableFallDie = true;
        //목적지 상자 관련 인포 설정.
        GameObjectSingleton<RoadPatternMgr>.Instance.SetCharacterMoveDataByRoadLevel(GamePlayData.playLevel);
        // GameStart is raised only after swipe input, idle running, fall death and road data have
        // been set.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.GameStart);
	}

    //보스 캐릭터 출발 연출
    IEnumerator SallyMoveControl()
    {
        // Starts the boss sally 1.666 s after the cutscene begins.
        yield return new WaitForSeconds(1.666f);
        this.ctrlBoss.Action_IngameStartSally();
    }

    //보스 갓차 연출
    IEnumerator BossMoveControl()
    {
        // Three switches run in order. GARDEN, SPACE, FOREST and GHOST start intro effects in the
        // first frame. WEST enables the wind dust, then plays start, anger at 1.625 s and damage
        // at 3.375 s, all before the boss is destroyed at 5.1 s.
        switch ((LRThemeNo)InGameParameters.ThemeId)
        {
            case LRThemeNo.GARDEN:
            case LRThemeNo.SPACE:
            case LRThemeNo.FOREST:
            case LRThemeNo.GHOST:
                this.ctrlBoss.StartEventEffect(this.ctrlBoss.EventIntroEffectList);
                break;
        }


        switch ((LRThemeNo)InGameParameters.ThemeId)
        {
            case LRThemeNo.WEST:
                // WEST requires the boss controller to be a CtrlBoss3 to reach its windDust
                // object.
                CtrlBoss3 ctrl_boss3 = this.ctrlBoss as CtrlBoss3;
                ctrl_boss3.windDust.SetActive(true);
                break;
        }

        switch ((LRThemeNo)InGameParameters.ThemeId)
        {
            case LRThemeNo.WEST:
                this.ctrlBoss.Action_IngameStartStart();
                yield return new WaitForSeconds(1.625f);
                this.ctrlBoss.Action_IngameStartAnger();
                yield return new WaitForSeconds(1.750f);
                this.ctrlBoss.Action_IngameStartDamage();
                break;
        }
    }
}
