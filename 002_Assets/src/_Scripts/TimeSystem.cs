/*
 * Regenerates hearts over real time. One heart is earned for each heartRegenRate whole minutes
 * since lastRequestTime, which is saved through ES2. On start it adds the hearts earned while the
 * game was closed. While hearts are below Config.MaxHeart, a coroutine checks every 0.1 s, raises
 * the regenerate event, and restarts the clock. Using a heart starts a timer if none is running,
 * and buying an instant heart stops it.
 */
using UnityEngine;
using System.Collections;


public class TimeSystem : MonoBehaviour {

    private System.DateTime lastRequestTime;
    private System.DateTime currentTime;

    private static TimeSystem _instance;
    public static TimeSystem Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(TimeSystem)) as TimeSystem;
                if (!_instance)
                {
                    GameObject container = new GameObject();
                    _instance = container.AddComponent<TimeSystem>();
                    container.name = "TimeSystem";
                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

    private void OnEnable()
    {
        ShopEventsManager.buy_InstantHeartE += BuyHeart;
        EventsManager.useHeartE += UseHeart;
    }

    private void OnDisable()
    {
        ShopEventsManager.buy_InstantHeartE -= BuyHeart;
        EventsManager.useHeartE -= UseHeart;
    }

    /// <summary>
    /// True while a Timer coroutine chain is active; UseHeart checks it so that only one chain
    /// runs.
    /// </summary>
    public bool isrunning = false;
	void Start () {
        LoadTime();
	}

    private void LoadTime()
    {
        isrunning = false;
        currentTime = System.DateTime.Now;

        // With hearts full nothing is restored or timed.
        if (GameData.Instance.heart != Config.MaxHeart)
        {
            if (ES2.Exists("KnT_Time_LastTime"))
            {
                lastRequestTime = StringToDate(ES2.Load<string>("KnT_Time_LastTime"));
            }
            else
            {
                // No saved time means no earlier countdown, so counting starts from now.
                LastRequestTimeToNow();
            }

            int heartGenerated = GetGeneratedHeart();

            if (heartGenerated > 0)
            {
                EventsManager.OnRegenerateHeart(heartGenerated);
                // Resetting to now drops any part-interval left over, so these minutes are not
                // counted again.
                LastRequestTimeToNow();
            }

            // Read after the regenerate event, which can change the heart total.
            if (GameData.Instance.heart != Config.MaxHeart)
            {
                ContinueTimer();
            }
        }
    }

    private void BuyHeart()
    {
        isrunning = false;
        StopAllCoroutines();
    }

    private void UseHeart()
    {
        if (!isrunning)
        {
            StartNewTimer();
        }
    }

    private void ContinueTimer()
    {
        isrunning = true;
        StartCoroutine(Timer());
    }
    private void StartNewTimer()
    {
        isrunning = true;
        LastRequestTimeToNow();
        StartCoroutine(Timer());
    }

    private IEnumerator Timer()
    {
        // Each tick waits 0.1 s and then starts a fresh coroutine instead of looping, so
        // StopAllCoroutines ends the chain.
        yield return new WaitForSeconds(0.1f);
        UpdateCurrentTime();
        UIEventsManager.OnUpdateTimer();
        int heartGenerated = GetGeneratedHeart();

        if (heartGenerated > 0)
        {
            EventsManager.OnRegenerateHeart(heartGenerated);
            isrunning = false;
            // isrunning is cleared first; StartNewTimer sets it again and resets lastRequestTime
            // to now.
            if (GameData.Instance.heart != Config.MaxHeart)
            {
                StartNewTimer();
            }
            
        }
        else
        {
            StartCoroutine(Timer());
        }
    }

    private void LastRequestTimeToNow()
    {
        lastRequestTime = System.DateTime.Now;
        ES2.Save(DateToString(lastRequestTime), "KnT_Time_LastTime");
    }

    private void UpdateCurrentTime()
    {
        currentTime = System.DateTime.Now;
    }

    private int GetGeneratedHeart()
    {
        double totalBetweenDate = currentTime.Subtract(lastRequestTime).TotalMinutes;
        int totalBetweenDateInt = (int)totalBetweenDate;
        // Whole minutes divided by the rate, with integer division: 25 minutes at rate 10 gives 2
        // hearts, and 9 minutes gives 0.
        int heartGenerated = totalBetweenDateInt / GameData.Instance.heartRegenRate;
        return heartGenerated;
    }

    /// <summary>
    /// Returns the time elapsed since lastRequestTime as of the last currentTime update, not the
    /// time left.
    /// </summary>
    public System.TimeSpan TimeToNextHeart()
    {
        System.TimeSpan diff = currentTime.Subtract(lastRequestTime);
        return diff;
    }

    /// <summary>
    /// Saved and loaded through DateTime.ToString and DateTime.Parse, so the two must agree on
    /// format.
    /// </summary>
    private string DateToString(System.DateTime date)
    {
        return date.ToString();
    }

    private System.DateTime StringToDate(string date)
    {
        return System.DateTime.Parse(date);
    }
}
