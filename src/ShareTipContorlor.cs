/*
 * Lazily created singleton that tracks which chat-share tip type is current and caches shared data
 * by key. chatShareTipUpdate takes four strings (uid, type, id, num), parses them, closes the
 * previous type's tip when the type changes and records the new one. A chat_share_error event
 * clears the current type. getDescString turns a localized comma-separated label list plus a value
 * into one "label：value" line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShareTipContorlor
{
    /// <summary>
    /// Created on first access to instance; the private constructor keeps other code from making
    /// more.
    /// </summary>
    private static ShareTipContorlor _instance = null;

    private Transform _shareTipParent;
    /// <summary>
    /// Falls back to the UI root when unset or when the stored transform has been destroyed, since
    /// Unity's null comparison treats a destroyed object as null.
    /// </summary>
    public Transform shareTipParent
    {
        get
        {
            if (_shareTipParent == null)
            {
                _shareTipParent = UIManager.instance.uiParent.transform;
            }
            return _shareTipParent;
        }
        set
        {
            _shareTipParent = value;
        }
    }
    private Dictionary<int, object> _sharDataDic;

    /// <summary>
    /// Above this count checkShareDataDic clears the whole cache rather than single entries; at 51
    /// entries the next check empties it.
    /// </summary>
    private const int dataMaxNum = 50;

    private ShareTipContorlor()
    {
        _shareTipParent = UIManager.instance.uiParent.transform;
        _sharDataDic = new Dictionary<int, object>();
        // The listener is added once, when the singleton is created.
        MvcEventDispatcher.instance.addEventListener("chat_share_error" , chatShareError);
    }

    public static ShareTipContorlor instance
    {
        get {
            if (_instance == null) _instance = new ShareTipContorlor();
            return _instance;	
        }
    }
    
    
    private int curType = -1;
    private int _curKey = -1;

    /// <summary>
    /// 改变父级
    /// </summary>
    /// <param name="type"></param>
    public void changeParent(Transform parent,int type )
    {
        // The same parent is a no-op; otherwise the new parent is stored and a warning is logged
        // with the type.
        if (_shareTipParent == parent)
        {
            return;
        }
        _shareTipParent = parent;
        MyLog.LogWarning("Can't set descTemplate Parent!! Type == " + type);
    }

    /// <summary>
    /// 设置描述面板背景是否显示
    /// </summary>
    /// <param name="state"></param>
    /// <param name="type"></param>
    public void setShareTipBgState(bool state, int type)
    {
        MyLog.LogWarning("Can't set descTemplate Parent!! Type == " + type);
    }

    /// <summary>
    /// 关闭描述Tip
    /// </summary>
    /// <param name="type"></param>
    private void closeTip(int type)
    {
        MyLog.LogWarning("Can't set descTemplate Parent!! Type == " + type);
    }

    public void chatShareTipUpdate(int key, string[] urlData)
    {
        // urlData needs at least four entries in the order uid, type, id, num; fewer throws
        // IndexOutOfRangeException.
        updateShareTip(key, urlData[0], urlData[1], urlData[2], urlData[3]);
    }

    private void addShareDataToDic(int type)
    {
    }

    private void updateDataByGun(EventBase e)
    {
        // Removes itself on its first delivery.
        MvcEventDispatcher.instance.removeEventListener("chat_equip_share", updateDataByGun);
        EventSimpleParam se = e as EventSimpleParam;

        RoleEquip equ = se.objParams as RoleEquip;
        // Stored only when the payload is a RoleEquip and a key is pending, after which the key is
        // cleared; Dictionary.Add throws if that key already exists.
        if (equ != null && _curKey != -1)
        {
            _sharDataDic.Add(_curKey, se.objParams);
            _curKey = -1;
        }
    }

    private bool checkShareDataDic(int key, int type)
    {
        if (_sharDataDic.Count > dataMaxNum)
        {
            _sharDataDic.Clear();
        }
        if (_sharDataDic.ContainsKey(key))
        {
            return true;
        }
        else
        {
            // On a miss the key becomes pending for updateDataByGun to fill.
            _curKey = key;
            addShareDataToDic(type);
            return false;
        }
    }

    private void updateShareTip(int recordKey, string descUid, string descType, string descId, string descNum)
    {
        // Convert.ToInt32 throws FormatException on non-numeric text; descNum is not parsed here.
        int uid = System.Convert.ToInt32(descUid);
        int type = System.Convert.ToInt32(descType);
        int id = System.Convert.ToInt32(descId);

        // Example: type 3 then 5 closes tip 3 and records 5; repeating 5 closes nothing.
        if (curType != type)
        {
            if (curType != -1)
            {
                closeTip(curType);
            }
            curType = type;
        }

        MyLog.LogWarning("Can't find descTemplate!! Type == " + type);
    }

    private void openSkillShareTip(int type, int id, int num)
    {

    }

    private void closeSkillShareTip()
    {
    }

    public void getDescString(out string desc, int type, int value)
    {
        desc = string.Empty;
        string[] strArr = null;
        // The localized text must be comma-separated; empty text leaves desc empty.
        string tempStr = UIUtil.getLanguageTip(EMsgTable.chat_share_tip );
        if (!string.IsNullOrEmpty(tempStr))
        {
            strArr = tempStr.Split(',');
        }

        if (strArr == null)
        {
            return;
        }
        // Types 1 to 4 read entries 0 to 3 and types 5 to 7 read entries 5 to 7, giving
        // "label：value" plus a newline when value is positive; zero, negative or another type
        // gives an empty string. Example: type 2, value 15 gives entry 1 followed by "：15".
        switch (type)
        {
            case 1:
                if (value > 0)
                {
                    desc = strArr[0] + "：" + value + "\n";
                }
                else
                {
                    desc = string.Empty;
                }
                break;
            case 2:
                if (value > 0)
                {
                    desc = strArr[1] + "：" + value + "\n";
                }
                else
                {
                    desc = string.Empty;
                }
                break;
            case 3:
                if (value > 0)
                {
                    desc = strArr[2] + "：" + value + "\n";
                }
                else
                {
                    desc = string.Empty;
                }
                break;
            case 4:
                if (value > 0)
                {
                    desc = strArr[3] + "：" + value + "\n";
                }
                else
                {
                    desc = string.Empty;
                }
                break;
            case 5:
                if (value > 0)
                {
                    desc = strArr[5] + "：" + value + "\n";
                }
                else
                {
                    desc = string.Empty;
                }
                break;
            case 6:
                if (value > 0)
                {
                    desc = strArr[6] + "：" + value + "\n";
                }
                else
                {
                    desc = string.Empty;
                }
                break;
            case 7:
                if (value > 0)
                {
                    desc = strArr[7] + "：" + value + "\n";
                }
                else
                {
                    desc = string.Empty;
                }
                break;
        }
    }
    
    private void chatShareError(EventBase e)
    {
        // Reset to -1 so the next update of any type counts as a change and closes nothing.
        if (curType != -1)
        {
            closeTip(curType);
            curType = -1;
        }
    }
}
