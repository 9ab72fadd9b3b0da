using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds and keeps every special album item, split by chapter into two dictionaries keyed by
/// SpecialItem.key. LoadAlbumItem reloads StageData, then reads each stage's JSON album file from
/// Resources. It unlocks items when EventsManager raises specialItemUnlockedE.
/// </summary>
public class AlbumData : MonoBehaviour {

    public Dictionary<string, SpecialItem> tomoItem;
    public Dictionary<string, SpecialItem> kokoroItem;
    private static AlbumData _instance;

    /// <summary>
    /// Same find-or-create pattern as CutSceneData; only an instance created here gets
    /// DontDestroyOnLoad.
    /// </summary>
    public static AlbumData Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(AlbumData)) as AlbumData;
                if (!_instance)
                {
                    var obj = new GameObject("AlbumData");
                    _instance = obj.AddComponent<AlbumData>();
                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Not set anywhere in this class; other code can use it to pass along the chosen item.
    /// </summary>
    public SpecialItem selectedItem;

    void OnEnable()
    {
        EventsManager.specialItemUnlockedE += UnlockSpecialItem;
    }

    void OnDisable()
    {
        EventsManager.specialItemUnlockedE -= UnlockSpecialItem;
    }

    // Use this for initialization
	void Start () {
        LoadData();
	}

    //PUBLIC METHODS
    public void LoadData()
    {
        LoadAlbumItem();
    }

    //PRIVATE METHODS

    private void UnlockSpecialItem(string key)
    {
        // A key not in kokoroItem is looked up in tomoItem, and throws KeyNotFoundException if it
        // is missing there too.
        if (kokoroItem.ContainsKey(key))
        {
            kokoroItem[key].ItemUnlocked();
        }
        else
        {
            tomoItem[key].ItemUnlocked();
        }
    }

    private void LoadAlbumItem()
    {
        // The stage list must be loaded first, because the loop below reads each stage's
        // albumDataPath and chapter.
        StageData.Instance.LoadData();

        // Replaced on every load, so items are never added twice.
        tomoItem = new Dictionary<string, SpecialItem>();
        kokoroItem = new Dictionary<string, SpecialItem>();

        foreach(KeyValuePair<string, Stage> kvp in StageData.Instance.StageList)
        {
            Stage stage = kvp.Value;
            ReadData(stage);

        }
    }

    private void ReadData(Stage stage)
    {
        var path = stage.info.albumDataPath;
        // Resources.Load needs a path relative to a Resources folder with no file extension.
        TextAsset txt = (TextAsset)Resources.Load(path);
        string data = txt.text;
        LitJson.JsonData albumData = LitJson.JsonMapper.ToObject(data);

        // Expects a top-level AlbumList array. Each element needs the six fields read below, and
        // specialItemId must parse as an int.
        LitJson.JsonData itemsJsonData = albumData["AlbumList"];
        for (int i=0, count = itemsJsonData.Count; i < count; i++)
        {
            SpecialItemDetail detail = new SpecialItemDetail();
            detail.largerSprite = albumData["AlbumList"][i]["largerSprite"].ToString();
            detail.lockedSprite = albumData["AlbumList"][i]["lockedSprite"].ToString();
            detail.unlockedSprite = albumData["AlbumList"][i]["unlockedSprite"].ToString();
            detail.description = albumData["AlbumList"][i]["description"].ToString();
            detail.name = albumData["AlbumList"][i]["name"].ToString();
            detail.specialItemId = int.Parse(albumData["AlbumList"][i]["specialItemId"].ToString());

            var String1 = stage.info.key;
            var String2 = "_Album";

            // Matches the prefix that Album builds, so album counts and item flags share the same
            // stage namespace.
            string albumKey = String1 + String2;

            SpecialItem item = new SpecialItem(albumKey, detail); 

            // Chapter "Kokoro" goes to kokoroItem and anything else to tomoItem; a duplicate item
            // key throws in Add.
            if (stage.info.chapter == "Kokoro")
            {
                kokoroItem.Add(item.key, item);
            }
            else
            {
                tomoItem.Add(item.key, item);
            }
        }
    }
}
