/*
 * Stores per-player data in PlayerPrefs as JSON through a lazily created singleton, with each
 * entry keyed by player id and DataType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;


public class LocalDataMan
{
    public enum DataType
    {
        EquipNewLst,
        TankNewLst,
    }


    static LocalDataMan _instance;
    Dictionary<string, string> _simpleDataDic;

    LocalDataMan()
    {
        
    }

    public static LocalDataMan Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalDataMan();
            }
            return _instance;
        }
    }

    public void setPlayerData<T>(int playerId, DataType type, T value)
    {
        // Serializes value with LitJson, then saves PlayerPrefs right away so the write persists
        // without waiting for shutdown.
        string toJson = JsonMapper.ToJson(value);
        string str = getKey(playerId, type);
        PlayerPrefs.SetString(str, toJson);
        PlayerPrefs.Save();
    }

    public T getPlayerData<T>(int playerId, DataType type)
    {
        string str = getKey(playerId, type);
        string value = PlayerPrefs.GetString(str);

        try
        {
            // Any deserialization failure is logged as a warning and yields default(T), so callers
            // must handle null or zero.
            T toObject = JsonMapper.ToObject<T>(value);
            return toObject;
        }
        catch (Exception ex)
        {
            MyLog.LogWarning(string.Format("player{0}'s data {1} is not exist!\n{2}", playerId, type, ex.Message));
            return default(T);
        }
    }

    public void deletePlayerData(int playerId, DataType type)
    {
        PlayerPrefs.DeleteKey(getKey(playerId, type));
    }

    public string getKey(int playerId, DataType type)
    {
        // The enum formats by name, so player 42 with TankNewLst maps to key 42_TankNewLst.
        return string.Format("{0}_{1}",playerId, type);
    }

}
