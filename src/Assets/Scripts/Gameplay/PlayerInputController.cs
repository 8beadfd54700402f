/*
 * Turns keyboard presses and SwipeSensor gestures into lane changes, jumps, slides and skill
 * presses, filtered by lock flags and a reverse flag. Initialize subscribes OnSwipe and
 * OnDoubleTouch to the SwipeSensor singleton and sets its sensitiveness. OnKeyPressed polls
 * Input.GetKeyDown, which is true only in the frame a key goes down, so a caller must run it every
 * frame. The key and swipe paths check locks in the same order: the whole-input lock, then the
 * left/right lock for lane changes, then the up/down lock, which also ends the method.
 */
using UnityEngine;

public class PlayerInputController : MonoBehaviour {
    public bool lockSwipe = false;
    public bool lockUpDownSwipe = false;
    private bool reverseControl = false;
    private bool lockSlide = false;
    private bool lockLeftRight = false;

    #region Accsessor
    public bool LockSlide    
    {
        get { return lockSlide; }
        set { lockSlide = value; }
    }
    
    public bool LockSwipe
    {
        get { return lockSwipe; }
        set { lockSwipe = value; }
    }

    public bool LockUpDownSwipe
    {
        get { return lockUpDownSwipe; }
        set { lockUpDownSwipe = value; }
    }

    public bool LockLeftRightSwipe
    {
        get { return lockLeftRight; }
        set { lockLeftRight = value; }
    }

    public bool ReverseSwipe
    {
        get { return reverseControl; }
        set { reverseControl = value; }
    }
    #endregion

    #region Common
    public void Initialize() {
        // Removing each handler before adding it means calling Initialize again does not subscribe
        // twice, which would run every gesture handler twice.
        GameObjectSingleton<SwipeSensor>.Instance.OnDoubleTouch -= OnDoubleTouch;
        GameObjectSingleton<SwipeSensor>.Instance.OnDoubleTouch += OnDoubleTouch;
        GameObjectSingleton<SwipeSensor>.Instance.OnSwipe -= OnSwipe;
        GameObjectSingleton<SwipeSensor>.Instance.OnSwipe += OnSwipe;
        GameObjectSingleton<SwipeSensor>.Instance.sensitiveness = LineRushValues.GetRushValue().swipeValue;

    }

    public void Destroy() {

    }

    public void OnKeyPressed() {
        // LockSwipe also blocks the Space skill key here, while OnDoubleTouch still fires the same
        // skill event.
        if (!InGameManager.IsGamePlaying || LockSwipe) {
            return;
        }
        
        if (Input.GetKeyDown(KeyCode.Space)) {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonPress);
        }

        if (!LockLeftRightSwipe) {
            // Key Left / Right
            if (Input.GetKeyDown(KeyCode.LeftArrow)) {
                // ReverseSwipe flips the offset: Left normally moves one lane with -1, and when
                // reversed it moves with +1.
                PlayerController.RunCtrl.ChangeLaneRelative(ReverseSwipe ? 1 : -1, PlayerRunController.LaneChangeType.AnimToPos);
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow)) {
                PlayerController.RunCtrl.ChangeLaneRelative(ReverseSwipe ? -1 : 1, PlayerRunController.LaneChangeType.AnimToPos);
            }
        }
        
        // Key Up/ Down
        if (LockUpDownSwipe) {
            // Returning here also skips the U level-step key below, so that key works only while
            // up/down input is unlocked.
            return;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow)) {
            PlayerController.JumpCtrl.Jump(false);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow)) {
            PlayerController.RunCtrl.Slide();
        }


        // Road Step Debug
        if (Input.GetKeyDown(KeyCode.U) && GamePlayData.playLevel < MapFileManager.LevelInfo.levelCount) {
            // At the last level it loops instead of stepping up: with levelCount 5, level 4 calls
            // PlayLoopPrevLevel and level 3 moves up to 4.
            if (GamePlayData.playLevel + 1 == MapFileManager.LevelInfo.levelCount) {
                GamePlayData.PlayLoopPrevLevel();
            }
            else {
                GamePlayData.PlayLevelUP();
            }
            CommonDebugLog.Log("ROAD LEVEL UP! : " + GamePlayData.playLevel);
        }
    }

    /// <summary>
    /// Applies the same lock rules as the arrow keys but has no skill or level-step input.
    /// </summary>
    public void OnSwipe(SwipeSensor.SwipeDirection dir) {
        if (!InGameManager.IsGamePlaying || LockSwipe) {
            return;
        }
        
        if (!LockLeftRightSwipe && dir == SwipeSensor.SwipeDirection.Left) {
            PlayerController.RunCtrl.ChangeLaneRelative(ReverseSwipe ? 1 : -1, PlayerRunController.LaneChangeType.AnimToPos);
        }
        else if (!LockLeftRightSwipe && dir == SwipeSensor.SwipeDirection.Right) {
            PlayerController.RunCtrl.ChangeLaneRelative(ReverseSwipe ? -1 : 1, PlayerRunController.LaneChangeType.AnimToPos);
        }
        
        if (LockUpDownSwipe) {
            return;
        }

        if (dir == SwipeSensor.SwipeDirection.Up) {
            PlayerController.JumpCtrl.Jump(false);
        }
        else if (dir == SwipeSensor.SwipeDirection.Down) {
            PlayerController.RunCtrl.Slide();
        }
    }

    public void OnDoubleTouch() {
        // Runs whatever the value of IsGamePlaying or the lock flags.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonPress);
    }

    #endregion

}
