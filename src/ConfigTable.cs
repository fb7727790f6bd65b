/*
 * Wraps arrays of configuration records as tables for the GM config editor, and builds display
 * labels for single records by reflection. getAllConfigTable fills a static list on its first call
 * from the tank, cannon and common configs, and returns that same list on later calls. TableName
 * labels a table by the runtime type of its first record. getDataItemName labels a record from
 * public fields that hold an id and a name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class ConfigTable
{
    private object[] _value;
    /// <summary>
    /// Static cache shared by every caller; filled by getAllConfigTable and never cleared here.
    /// </summary>
    private static List<ConfigTable> _tables = new List<ConfigTable>();

    public ConfigTable(object[] configs)
    {
        _value = configs;
    }

    public object[] Value
    {
        get { return _value; }
    }

    public string TableName
    {
        get
        {
            System.Type tp = null;
            // The type comes from the first element alone.
            if (Value.Length > 0)
                tp = Value[0].GetType();
            else
            {
                Debug.LogError("表内容为空，无法获取类型");
            }
            string t = tp.ToString();
            // Uses the full element type name.
            return t;
        }
    }

    /// <summary>
    /// 获取所有可用的ConfigTable
    /// </summary>
    public static List<ConfigTable> getAllConfigTable()
    {
        // Once the list is filled, the same instance is returned, so the config source is read
        // only on the first call.
        if (_tables.Count != 0)
            return _tables;

        //载入读取到的配置表
        _tables.Add(new ConfigTable(GameData.itn.cfg.getAllTankConfig()));
        _tables.Add(new ConfigTable(GameData.itn.cfg.getAllCannonConfig()));
        _tables.Add(new ConfigTable(GameData.itn.cfg.getAllCommonConfig()));
        return _tables;
    }

    /// <summary>
    /// 获取在页面显示的名称
    /// </summary>
    public static string getDataItemName(object data)
    {
        Type type = data.GetType();
        // Name field is tried as name, pName, Name, then NAME; the first match wins. GetField with
        // one argument finds public fields only, so properties and non-public fields are never
        // used.
        FieldInfo nfo = type.GetField("name");
        if (nfo == null)
            nfo = type.GetField("pName");
        if (nfo == null)
            nfo = type.GetField("Name");
        if (nfo == null)
            nfo = type.GetField("NAME");
        // The id field is looked up the same way, in the order ID, id, Id.
        FieldInfo idfo = type.GetField("ID");
        if (idfo == null)
            idfo = type.GetField("id");
        if (idfo == null)
            idfo = type.GetField("Id");

        string n = nfo == null ? null : nfo.GetValue(data).ToString();
        string id = idfo == null ? null : idfo.GetValue(data).ToString();

        // Example: a record with ID 5 and name "Tiger" gives "5:Tiger"; with only id 5 it gives
        // "ID:5"; with only a name it gives "Tiger".
        if (id != null && n != null)
            return string.Format("{0}:{1}", id, n);
        else if (id != null && n == null)
            return string.Format("ID:{0}", id);
        else if (id == null && n != null)
            return string.Format("{0}", n);

        // The type checks below are reached only when neither an id nor a name field was found;
        // they compare exact types, so subclasses do not match.
        if (type == typeof(CommonConfig))
        {
            CommonConfig cc = (CommonConfig)data;
            return string.Format("{0}:{1}", cc.ID, cc.desc);
        }
        if (type == typeof(CannonConfig))
        {
            CannonConfig cc = (CannonConfig)data;
            return string.Format("id:{0}", cc.id);
        }

        // Any other type logs an error, and the caller gets null as the label.
        Debug.LogError("暂未定义名字的类型！");
        return null;
    }

    public static void onDataItemSelected(DataItem item)
    {
        if (item.GetType() == typeof(TankConfig))
        {
           
        }
    }

    public static void onDataItemChanged(DataItem item)
    {
        if (item.GetType() == typeof(TankConfig))
        {
            
        }
    }

    

}
