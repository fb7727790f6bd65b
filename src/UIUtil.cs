using System.Collections.Generic;
using AutoProtoClass;
using UnityEngine;

/// <summary>
/// Helpers of the UI layer: texts of the tips table, colours, list items cloned from a template,
/// windows and delayed UI actions.
/// </summary>
public static class UIUtil
{
    /// <summary>
    /// Names of the ways a reward is obtained, by PlayerChatData.rewardReson.
    /// </summary>
    public static string[] rewardReasonName = new string[] { string.Empty, "开启宝箱", "合成", "签到" };

    /// <summary>
    /// Layers whose objects keep their layer when a window's layer is changed (UIManager and
    /// GainBoxBase register them); no window's layer changes after it is built here.
    /// </summary>
    public static List<int> alwayLayers = new List<int>();

    public static GameModeController getGameMode()
    {
        return GameModeController.instance;
    }

    /// <summary>
    /// Row idx (from 1) of the tips table in the language MainUI has selected; empty when missing.
    /// </summary>
    public static string getLanguageTip(int idx)
    {
        return GameData.itn.cfg.getLanguageTipSim(idx);
    }

    /// <summary>
    /// The tip idx split at commas.
    /// </summary>
    public static string[] getLanguageTips(int idx)
    {
        return getLanguageTip(idx).Split(',');
    }

    /// <summary>
    /// 0xRRGGBB to an opaque colour.
    /// </summary>
    public static Color calColor6(uint rgb)
    {
        return new Color(((rgb >> 16) & 0xff) / 255f, ((rgb >> 8) & 0xff) / 255f, (rgb & 0xff) / 255f, 1f);
    }

    /// <summary>
    /// 0xRRGGBBAA to a colour.
    /// </summary>
    public static Color calColor8(uint rgba)
    {
        return new Color(((rgba >> 24) & 0xff) / 255f, ((rgba >> 16) & 0xff) / 255f, ((rgba >> 8) & 0xff) / 255f, (rgba & 0xff) / 255f);
    }

    public static Color calColor255(int r, int g, int b)
    {
        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }

    /// <summary>
    /// The name as shown; null gives an empty string.
    /// </summary>
    public static string calUserName(string name)
    {
        return name == null ? string.Empty : name;
    }

    /// <summary>
    /// Width of str in half-width characters: a character above U+00FF counts 2, any other 1.
    /// </summary>
    public static int getCharUILen(string str)
    {
        int len = 0;
        if (str == null)
        {
            return len;
        }
        for (int i = 0; i < str.Length; i++)
        {
            len += str[i] > 0xff ? 2 : 1;
        }
        return len;
    }

    public static string getRandomName()
    {
        return "玩家" + Random.Range(10000, 100000);
    }

    /// <summary>
    /// The name of reward id of the given Goods flag, or empty when it has none.
    /// </summary>
    public static string getRewarDetailName(int type, int id)
    {
        Goods goods = GoodsFactory.createGood(type, id);
        return goods == null || goods.name == null ? string.Empty : goods.name;
    }

    /// <summary>
    /// The name of a reward kind without a row (the currencies, flags 1 and 11), else empty.
    /// </summary>
    public static string getRewardDes(int type)
    {
        if (type != 1 && type != 11)
        {
            return string.Empty;
        }
        return GoodsFactory.createGood(type, 0).name;
    }

    /// <summary>
    /// The battle is steered with the on-screen joysticks.
    /// </summary>
    public static bool isJoyStickMode()
    {
        return true;
    }

    public static T getComponentByPath<T>(Transform tf, string path) where T : Component
    {
        Transform t = tf.Find(path);
        return t == null ? null : t.GetComponent<T>();
    }

    public static void addAlwayLayer(Transform tf, params int[] layers)
    {
        for (int i = 0; i < layers.Length; i++)
        {
            if (!alwayLayers.Contains(layers[i]))
            {
                alwayLayers.Add(layers[i]);
            }
        }
    }

    /// <summary>
    /// The child named childName under parent; when there is none, prefab resName is added under
    /// parent and given that name.
    /// </summary>
    public static GameObject findOrAddUIResObj(this GameObject parent, string resName, string childName)
    {
        Transform t = parent.transform.Find(childName);
        if (t != null)
        {
            return t.gameObject;
        }
        GameObject pre = ResManager.instance.getRes(resName) as GameObject;
        if (pre == null)
        {
            MyLog.LogError("can not find res " + resName);
            return null;
        }
        GameObject go = NGUITools.AddChild(parent, pre);
        go.name = childName;
        return go;
    }

    /// <summary>
    /// Makes list hold count active items: items already in the list are reused, the missing ones
    /// are cloned from template under parent, and the ones past count are hidden. A click on an
    /// item's object calls clickCallBack with the item; createCallBack gets each new item.
    /// </summary>
    public static void CreateItemByCount<T>(int count, List<T> list, GameObject parent, GameObject template,
        SimpleDelegate.ObjDelegate clickCallBack = null, SimpleDelegate.ObjDelegate createCallBack = null) where T : UIItemBase, new()
    {
        for (int i = 0; i < count; i++)
        {
            if (i >= list.Count)
            {
                GameObject go = NGUITools.AddChild(parent, template);
                T item = new T();
                item.initTransform(go.transform);
                if (clickCallBack != null)
                {
                    UIEventListener.Get(go).onClick += delegate (GameObject g) { clickCallBack(item); };
                }
                list.Add(item);
                if (createCallBack != null)
                {
                    createCallBack(item);
                }
            }
            list[i].SetActive(true);
        }
        for (int i = count; i < list.Count; i++)
        {
            list[i].SetActive(false);
        }
    }

    /// <summary>
    /// A T bound to the existing object tf.
    /// </summary>
    public static T createItem<T>(Transform tf) where T : UIItemBase, new()
    {
        T item = new T();
        item.initTransform(tf);
        return item;
    }

    /// <summary>
    /// A T bound to each child named string.Format(format, n) for n from beginIdx up.
    /// </summary>
    public static T[] createItemsByPreNameFormat<T>(Transform tf, string format, int beginIdx) where T : UIItemBase, new()
    {
        Transform[] tfs = TransformUtil.getChildsByPreNameFormat(tf, format, beginIdx);
        T[] items = new T[tfs.Length];
        for (int i = 0; i < tfs.Length; i++)
        {
            items[i] = createItem<T>(tfs[i]);
        }
        return items;
    }

    /// <summary>
    /// The buttons of the children named string.Format(format, n) from beginIdx up, each calling ed
    /// on click.
    /// </summary>
    public static UIButton[] getButtonsByPreNameFormat(Transform tf, string format, int beginIdx, EventDelegate ed)
    {
        UIButton[] btns = TransformUtil.getChildsComponentByPreNameFormat<UIButton>(tf, format, beginIdx);
        for (int i = 0; i < btns.Length; i++)
        {
            EventDelegate.Add(btns[i].onClick, ed);
        }
        return btns;
    }

    /// <summary>
    /// True when the player has count diamonds; otherwise, with showTip, tells the player so.
    /// </summary>
    public static bool checkDiamondEnough(int count, int costType, bool showTip)
    {
        if (GameData.itn.mp.storeManager.diamondCount >= count)
        {
            return true;
        }
        if (showTip)
        {
            ToolTipManager.instance.showNormalMes("您的货币不足哦，去获取一些吧");
        }
        return false;
    }

    public static void openUI(string name, object data)
    {
        UIManager.instance.loadWindow(name, data);
    }

    /// <summary>
    /// Clicks go the way NGUI's camera does, with the OnClick message.
    /// </summary>
    public static void sendUIClick(GameObject go)
    {
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    public static void dispathEventDelay(EventBase e, float delay)
    {
        TimerUtil.instance.registRepeatFunc(null, delay, 1, dispatchEvent, e, false);
    }

    static void dispatchEvent(object e)
    {
        MvcEventDispatcher.instance.dispatch(e as EventBase);
    }

    /// <summary>
    /// Resets the scroll view on go after delay seconds, when its content has been laid out.
    /// </summary>
    public static void resetPositionPanleDelay(GameObject go, float delay)
    {
        TimerUtil.instance.registRepeatFunc(null, delay, 1, resetPositionPanle, go, false);
    }

    static void resetPositionPanle(object go)
    {
        GameObject obj = go as GameObject;
        if (obj != null && obj.GetComponent<UIScrollView>() != null)
        {
            obj.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    /// <summary>
    /// Asks the server for the base info of player uid; callBack gets the reply
    /// (Proto_MSG_PLAYER_BASE_INFO) when it arrives.
    /// </summary>
    public static void sendRoleInfoAndCallBack(int uid, bool showLoading = false, SimpleDelegate.ObjDelegate callBack = null, int layer = 3, bool showShield = false)
    {
        if (callBack != null)
        {
            EventDispatcher.EventDelegate handler = null;
            handler = delegate (EventBase e)
            {
                Proto_MSG_PLAYER_BASE_INFO info = (e as EventSimpleParam).objParams as Proto_MSG_PLAYER_BASE_INFO;
                if (info != null && info.uid == uid)
                {
                    MvcEventDispatcher.instance.removeEventListener("player_base_info", handler);
                    callBack(info);
                }
            };
            MvcEventDispatcher.instance.addEventListener("player_base_info", handler, false);
        }
        NetManager.instance.sendProto((uint)ProtoClientMessageId.MSG_PLAYER_GET_BASE_INFO, new Proto_MSG_PLAYER_GET_BASE_INFO((uint)uid), showLoading);
    }

    /// <summary>
    /// Local notifications belong to the phone; there is nothing to set elsewhere.
    /// </summary>
    public static void setMobileNotify()
    {
    }
}
