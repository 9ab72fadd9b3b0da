/*
 * Shows the time to the next heart as MM:SS. The display is refreshed on updateTimerE, and set to
 * 00:00 when a heart regenerates or when TimeSystem is not running at start.
 */
using UnityEngine;
using System;

public class Timer : MonoBehaviour {

    public tk2dTextMesh txtTimerSecond;
    public tk2dTextMesh txtTimerMinute;

	void Start () 
    {
        if (TimeSystem.Instance.isrunning == true)
        {
            SetTimer();
        }
        else
        {
            Reset(0);
        }
	}

    void OnEnable()
    {
        UIEventsManager.updateTimerE += SetTimer;
        EventsManager.regenerateHeartE += Reset;
    }

    void OnDisable()
    {
        UIEventsManager.updateTimerE -= SetTimer;
        EventsManager.regenerateHeartE -= Reset;
    }

    /// <summary>
    /// The SecureInt argument is not used.
    /// </summary>
    void Reset(SecureInt resetParam)
    {
        txtTimerMinute.text = "00";
        txtTimerSecond.text = "00";
    }

    void SetTimer()
    {
        TimeSpan DeltaTime = TimeSystem.Instance.TimeToNextHeart();

        // Shows heartRegenRate minutes minus DeltaTime. With a rate of 10 and DeltaTime 3:15,
        // minutes = 10 - 4 = 6 and seconds = 60 - 15 = 45, giving 06:45.
        int minutes = (int)GameData.Instance.heartRegenRate - (DeltaTime.Minutes + 1);
        int seconds = 60 - DeltaTime.Seconds;

        // A DeltaTime of whole minutes gives 60 seconds, which is folded into the minutes; 3:00
        // becomes 07:00.
        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }

        if (minutes < 10)
        {
            txtTimerMinute.text = "0" + minutes.ToString();
        }
        else
        {
            txtTimerMinute.text = minutes.ToString();
        }

        if (seconds < 10)
        {
            txtTimerSecond.text = "0" + seconds.ToString();
        }
        else
        {
            txtTimerSecond.text = seconds.ToString();
        }
    }
}
