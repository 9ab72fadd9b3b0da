/*
 * Persistent album records built on ES2 saved values. Album keeps a count of found items per
 * stage, and SpecialItem keeps the found and new flags for one item. Each key is built from the
 * stage key, so an item's saved values follow the pattern StageKey_Album_SpecialItemN_ItemFound
 * and _ItemNew.
 */
using UnityEngine;

public class AlbumClassDeclaration: MonoBehaviour {
}

public class Album {
    public int maxItem;
    public int itemFound;
    public string key;

    public Album(StageInfo info, int maxItem)
    {
        this.maxItem = maxItem;

        // The stage key plus "_Album" is the prefix for every saved value of this album.
        this.key = info.key + "_Album";
        // On first run the count starts at 0 and is saved at once, so later loads find it.
        if (ES2.Exists(key + "_ItemFound"))
        {
            itemFound = ES2.Load<int>(key + "_ItemFound");
        }
        else
        {
            itemFound = 0;
            ES2.Save(itemFound, key + "_ItemFound");
        }
    }
}

public class SpecialItem  {
    public bool isFound;
    public bool isNew;
    public string key;

    private string itemFoundKey;
    private string itemNewKey;

    public SpecialItemDetail detail;

    public SpecialItem()
    {

    }

    public SpecialItem(string albumKey, SpecialItemDetail detail)
    {
        this.detail = detail;
        // For example, album key K_Album and specialItemId 3 give K_Album_SpecialItem3.
        key = albumKey + "_SpecialItem" + detail.specialItemId;

        this.itemFoundKey = key + "_ItemFound";
        this.itemNewKey = key + "_ItemNew";

        // Each missing flag is saved as false, so the constructor always leaves both keys present
        // in storage.
        if (ES2.Exists(itemFoundKey))
        {
            this.isFound = ES2.Load<bool>(itemFoundKey);
        }
        else
        {
            this.isFound = false;
            ES2.Save(false, itemFoundKey);
        }

        if (ES2.Exists(itemNewKey))
        {
            this.isNew = ES2.Load<bool>(itemNewKey);
        }
        else
        {
            this.isNew = false;
            ES2.Save(false, itemNewKey);
        }
    }

    /// <summary>
    /// Marks the item found and new, in memory and in storage together.
    /// </summary>
    public void ItemUnlocked()
    {
        isFound = true;
        isNew = true;
        ES2.Save(true, itemFoundKey);
        ES2.Save(true, itemNewKey);

    }

    /// <summary>
    /// Builds the same string as itemNewKey, so it clears the flag that ItemUnlocked set.
    /// </summary>
    public void UpdateItemNotNew()
    {
        isNew = false;
        ES2.Save(isNew, key + "_ItemNew");
    }

}

public class SpecialItemDetail
{
    public string lockedSprite;
    public string unlockedSprite;
    public string largerSprite;
    public string description;
    public string name;
    public int specialItemId;

}
