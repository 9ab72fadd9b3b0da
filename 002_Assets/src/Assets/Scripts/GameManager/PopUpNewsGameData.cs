/*
 * Holds the saved state of the news pop-up: the last checked day and month, and whether the
 * don't-show-today and daily hint choices were ticked. Awake loads these values at once.
 * Afterwards they are written or re-read whenever EventsManager raises its save or load event.
 * Each value is stored under a key equal to its field name.
 */
using UnityEngine;

public class PopUpNewsGameData : MonoBehaviour
{
    #region Variables
    // Singleton Instance
    public static PopUpNewsGameData _instance = null;

    public int lastCheckedDay;
    public int lastCheckedMonth;
    public bool isCheckedDontShowToday = false;
    public bool isCheckedDailyHint = false;
    
    #endregion

    private void OnEnable()
    {
        EventsManager.onDataSaveDataE += OnDataSaveData;
        EventsManager.onDataLoadDataE += OnDataLoadData;
    }

    private void OnDisable()
    {
        EventsManager.onDataSaveDataE -= OnDataSaveData;
        EventsManager.onDataLoadDataE -= OnDataLoadData;
    }

    #region MonoBehaviour

    //===================================================================//
    // Initialize singleton
    //===================================================================//
    void Awake()
    {
        // Each Awake overwrites the static reference, so Instance returns whichever object woke
        // most recently.
        _instance = this;
        LoadData();
    }

	void Start(){
        EventsManager.OnMusic_PlayUIBgm();
	}
    // Singleton read-only instance access
    public static PopUpNewsGameData Instance
    {
        get { return _instance; }
    }

    #endregion

    #region Events

    void OnDataSaveData()
    {
        SaveData();
    }

    void OnDataLoadData()
    {
        LoadData();
    }

    #endregion

    #region SaveData

	void SaveData()
	{
        try
        {
            // Each field is saved under its own key, so LoadData can restore the fields one by
            // one.
            ES2.Save(lastCheckedDay, "lastCheckedDay");
            ES2.Save(lastCheckedMonth, "lastCheckedMonth");
            ES2.Save(isCheckedDontShowToday, "isCheckedDontShowToday");
            ES2.Save(isCheckedDailyHint, "isCheckedDailyHint");
        }
        catch (UnityException e)
        {
            // A UnityException from saving or loading is logged and not rethrown, so a failed save
            // leaves the game running with its in-memory values.
            Debug.LogError(e.Message);
        }
	}

    #endregion

    #region LoadData

    public void LoadData()
    {
        try
        {
            // Each key is loaded only if it exists, so on a first run the fields keep their
            // declared defaults of zero and false.
            if (ES2.Exists("lastCheckedDay"))
            {
                lastCheckedDay = ES2.Load<int>("lastCheckedDay");
            }

            if (ES2.Exists("lastCheckedMonth"))
            {
                lastCheckedMonth = ES2.Load<int>("lastCheckedMonth");
            }

            if (ES2.Exists("isCheckedDontShowToday"))
            {
                isCheckedDontShowToday = ES2.Load<bool>("isCheckedDontShowToday");
            }

            if (ES2.Exists("isCheckedDailyHint"))
            {
                isCheckedDailyHint = ES2.Load<bool>("isCheckedDailyHint");
            }
        }
        catch (UnityException e)
        {
            Debug.LogError(e.Message);
        }
    }

    #endregion
}
