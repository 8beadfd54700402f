/*
 * Detects a near combo: right after a move, two forward rays from the player look for an obstacle,
 * and a hit that suits the move state may play a side animation and later raise an OccurCombo
 * event. checkNearCombo sets the shared nearComboFlag and starts the check coroutine on the
 * PlayerController instance. A StopNearCombo event clears the flag, which cancels a pending combo
 * during its 0.3 s wait. A combo that fires also clears the flag, so one check yields at most one
 * event.
 */
using UnityEngine;
using System.Collections;

public class PlayerComboController : MonoBehaviour
{
    private struct NEARCOMBOINFO
    {
        public float distanceRate;
        public float startYCenterGap;
        public float startYUpGap;
        public NEARCOMBOINFO(float d, float yc, float yu)
        {
            distanceRate = d;
            startYCenterGap = yc;
            startYUpGap = yu;
        }
    }

    /// <summary>
    /// Rays start 0.5 and 1.5 units above the player and reach runSpeed * 0.272, so a run speed of
    /// 10 gives rays of 2.72 units.
    /// </summary>
    NEARCOMBOINFO nearComboInfo = new NEARCOMBOINFO(0.272f, 0.5f, 1.5f);
	bool nearComboFlag = true;

    #region Automatic
    public void Awake()
    {
    }

    /// <summary>
    /// Polls each frame until the EventManager singleton is loaded, then registers the stop
    /// listener.
    /// </summary>
    IEnumerator Start()
    {
        while (GameObjectSingleton<EventManager>.Loaded == false)
            yield return null;

        EventManager.RegisterListener(EventManager.EVENTTYPE.StopNearCombo, OnStopNearCombo);
    }

    public void Destroy()
    {
    }
    #endregion

    public void Initialize()
    {
        
    }

	public void checkNearCombo(int offset, MoveState moveState){
		// Resets the flag so that an earlier stop does not cancel this new check.
		nearComboFlag = true;
        GameObjectSingleton<PlayerController>.Instance.StartCoroutine( checkNearCombo ( offset, true, moveState ) );
	}

	public void stopNearCombo(){
		nearComboFlag = false;
	}
    public void OnStopNearCombo(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        stopNearCombo();
    }

    IEnumerator checkNearCombo(int offset, bool anim, MoveState moveState)
    {
        if (PlayerController.NearCombo == false)
            yield break;

        var runSpeed = LineRushValues.GetMoveData(GameObjectSingleton<PlayerController>.Instance.lastSpeedIndex).runSpeed;
        bool comboYesFlag = false;
        var playerPosition = PlayerController.Prefab.charCtrl.position;
        var centerPosition = playerPosition + new Vector3(0, nearComboInfo.startYCenterGap, 0);
        var upPosition = playerPosition + new Vector3(0, nearComboInfo.startYUpGap, 0);
        RaycastHit hitCenter;
		// Both rays are cast before the 0.1 s wait, so the decision uses the player's position
		// when the check began.
		bool nearComboCenter = Physics.Raycast(centerPosition, PlayerController.Prefab.charCtrl.forward, out hitCenter, runSpeed * nearComboInfo.distanceRate, LayerManager.obstacleLayerMask);
        RaycastHit hitUp;
		bool nearComboUp = Physics.Raycast(upPosition, PlayerController.Prefab.charCtrl.forward, out hitUp, runSpeed * nearComboInfo.distanceRate, LayerManager.obstacleLayerMask);
        yield return new WaitForSeconds(0.1f);
        switch (moveState)
        {
            case MoveState.Lane_Move:
                if (nearComboCenter == true)
                {
                    comboYesFlag = true;
                }
                break;
            case MoveState.Jump:
            case MoveState.Big_Jump:
                if (nearComboCenter == true || nearComboUp == true)
                {
                    // When jumping, only an upper-ray hit counts, and only if the hit object is
                    // not tagged as an NPC.
                    if (nearComboUp == true && !hitUp.transform.CompareTag(TagsManager.NpcTag))
                        comboYesFlag = true;
                }
                break;
            case MoveState.Slide:
                if (nearComboCenter == false && nearComboUp == true)
                {

                    // When sliding, the hit surface must not face mostly upward: a wall normal
                    // gives a dot of 0 and a combo, while a flat top gives 1 and no combo.
                    if (UnityEngine.Vector3.Dot(hitUp.normal, PlayerController.Prefab.charCtrl.up) < 0.6)
                        comboYesFlag = true;
                    else
                        comboYesFlag = false;
                }
                break;
        }

        if (!comboYesFlag)
            yield break;

        // A negative offset picks the Left animation and a positive one Right; zero plays none.
        if (offset != 0 && anim)
        {
            PlayerController.Ani.NearCombo(offset < 0 ? PlayerAnimController.OFFSETDIR.Left : PlayerAnimController.OFFSETDIR.Right);
		}

		if(InGameManager.BossPlayMode)
			yield break;
		
        yield return new WaitForSeconds(0.3f);
		if(nearComboFlag == false)
			yield break;

		// Cleared here so this check fires the event only once.
		nearComboFlag = false;

		if(InGameManager.PlayState == InGameManager.PLAYSTATE.GameOver)
			yield break;

		EventManager.InvokeEvent(EventManager.EVENTTYPE.OccurCombo, 3, -1);
	}
}
