/*
 * Keeps the player's item counts in a lazily created singleton that is saved to PlayerPrefs as
 * JSON passed through Utils.Encrypt. The first read of self loads the stored string through Init,
 * or builds fresh data with three counts of 10 when nothing is stored. AddItem and SubItem change
 * one count, indexed by the AwardType's integer value, save at once and then raise the change
 * event for listeners added through AddDataListener. isCanUseItem and GetCount only read counts,
 * and an index past the list's end is logged and ignored.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayerDatas
{
    public delegate void OnPlayerDatasModifyCallback();
    /// <summary>
    /// PlayerPrefs key that holds the whole saved object; Save and Init must use the same key.
    /// </summary>
    static string kDataKey = "PLAYER_DATAS";


    private static PlayerDatas _self;

    public static PlayerDatas self
    {
        get
        {
            if (_self == null)
            {
                _self = PlayerDatas.Init();
            }
            return _self;
        }
    }

    /// <summary>
    /// Slot i holds the count for the AwardType whose integer value is i. JsonUtility writes this
    /// public list, but not the static fields or the event, so listeners are never saved.
    /// </summary>
    public List<long> itemDatasList = new List<long>();
    public event OnPlayerDatasModifyCallback datasListeners;
    /// <summary>
    /// Adds three zero slots so that indexes 0 to 2 exist before InitDatas writes to them.
    /// </summary>
    public PlayerDatas()
    {
        itemDatasList.Add(0);
        itemDatasList.Add(0);
        itemDatasList.Add(0);
    }
    public void AddDataListener(OnPlayerDatasModifyCallback callback)
    {
        datasListeners += callback;
    }
    public void DelDataListener(OnPlayerDatasModifyCallback callback)
    {
        datasListeners -= callback;
    }
    public void AddItem(AwardType type, int num = 1)
    {
        var typeIndex = (int)type;
        if (typeIndex >= itemDatasList.Count)
        {
            Debug.LogError(string.Format(" itemDatasList中不存在 index : {0}, {1}", typeIndex, type.ToString()));
            return;
        }
        // Each change is saved at once and only then are listeners told; with no listener the
        // event is null and is skipped.
        itemDatasList[typeIndex] += num;
        this.Save();
        if (datasListeners != null) datasListeners();
    }

    public void SubItem(AwardType type, int num = 1)
    {
        var typeIndex = (int)type;
        if (typeIndex >= itemDatasList.Count)
        {
            Debug.LogError(string.Format(" itemDatasList中不存在 index : {0}, {1}", typeIndex, type.ToString()));
            return;
        }
        var count = itemDatasList[typeIndex];
        // Only a count of exactly zero blocks the subtraction, and num is not compared with the
        // count: a count of 1 with num 3 ends at -2.
        if (count == 0)
        {
            Debug.LogError(string.Format("itemDatasList中，index : {0} 数目为0，无法减少", typeIndex));
            return;
        }
        itemDatasList[typeIndex] -= num;
        this.Save();
        if (datasListeners != null) datasListeners();
        // Only subtractions are reported to TalkingDataAgency, after the save and the listeners.
        TalkingDataAgency.self.OnUse(type.ToString(), num);
    }
    public bool isCanUseItem(AwardType type)
    {
        var typeIndex = (int)type;
        if (typeIndex >= itemDatasList.Count)
        {
            Debug.LogError(string.Format(" itemDatasList中不存在 index : {0}, {1}", typeIndex, type.ToString()));
            return false;
        }
        var count = itemDatasList[typeIndex];
        if (count > 0) return true;
        return false;
    }

    public long GetCount(AwardType type)
    {
        var typeIndex = (int)type;
        if (typeIndex >= itemDatasList.Count)
        {
            Debug.LogError(string.Format(" itemDatasList中不存在 index : {0}, {1}", typeIndex, type.ToString()));
            return 0;
        }
        var count = itemDatasList[typeIndex];
        return count;
    }

    public void Save()
    {
        var jsonStr = JsonUtility.ToJson(this);
        jsonStr = Utils.Encrypt(jsonStr);
        PlayerPrefs.SetString(PlayerDatas.kDataKey, jsonStr);
    }

    public static PlayerDatas Init()
    {
        // GetString returns an empty string when the key is absent, which selects the fresh-data
        // branch.
        var jsonStr = PlayerPrefs.GetString(PlayerDatas.kDataKey);
        if (jsonStr != string.Empty)
        {
            jsonStr = Utils.Decrypt(jsonStr);
            var data = JsonUtility.FromJson<PlayerDatas>(jsonStr);
            return data;
        }
        else
        {
            var data = new PlayerDatas();
            data.InitDatas();
            return data;
        }
    }

    public void InitDatas()
    {
        // Starting count of 10 for each of indexes 0, 1 and 2; this relies on the constructor
        // having already added the three slots.
        itemDatasList[0] = 10;
        itemDatasList[1] = 10;
        itemDatasList[2] = 10;
    }

    public void Print()
    {

        var jsonStr = JsonUtility.ToJson(this);
    }
}
