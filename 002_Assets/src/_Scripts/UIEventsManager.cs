/*
 * Static UI events for the level complete animations, the heart timer display and closing pop-ups.
 * Each On method raises its event only when it has subscribers.
 */
using UnityEngine;

public class UIEventsManager : MonoBehaviour {


    #region Level Complete
    public delegate void LvComplete_StopAllAnimation();
    public static event LvComplete_StopAllAnimation lvComplete_StopAllAnimationE;
    public static void OnLvComplete_StopAllAnimation()
    {
        if (lvComplete_StopAllAnimationE != null)
        {
            lvComplete_StopAllAnimationE();
        }
    }

    public delegate void LvComplete_ScoreAnimFinished();
    public static event LvComplete_ScoreAnimFinished lvComplete_ScoreAnimFinishedE;
    public static void OnLvComplete_ScoreAnimFinished()
    {
        if (lvComplete_ScoreAnimFinishedE != null)
        {
            lvComplete_ScoreAnimFinishedE();
        }
    }

    public delegate void LvComplete_ButtonAnimFinished();
    public static event LvComplete_ButtonAnimFinished lvComplete_ButtonAnimFinishedE;
    public static void OnLvComplete_ButtonAnimFinished()
    {
        if (lvComplete_ButtonAnimFinishedE != null)
        {
            lvComplete_ButtonAnimFinishedE();
        }
    }
    #endregion

    #region TIME
    /// <summary>
    /// TimeSystem raises this on every 0.1 s timer tick.
    /// </summary>
    public delegate void Time_UpdateTimer();
    public static event Time_UpdateTimer updateTimerE;
    public static void OnUpdateTimer()
    {
        if (updateTimerE != null)
        {
            updateTimerE();
        }
    }
    #endregion


    public delegate void PopUp_ClosePopUp();
    public static event PopUp_ClosePopUp closePopUpE;
    public static void OnClosePopUp()
    {
        if (closePopUpE != null)
        {
            closePopUpE();
        }
    }
}
