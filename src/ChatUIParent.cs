/*
 * Holds the chat parent window, keeps its GameObject in the static _obj, and shows or hides it on
 * the "chat_open" and "chat_close" events. On open, chatParentSort places its panel at the layer
 * and index of the topmost active top panel, or of the last open window when none are active.
 */
using UnityEngine;

public class ChatUIParent : WindowBase
{
    public static GameObject _obj;
    public override void initComponent()
    {
        base.initComponent();
        _obj = _transform.gameObject;
        MvcEventDispatcher.instance.addEventListener("chat_open", chatParentOpen);
        MvcEventDispatcher.instance.addEventListener("chat_close", chatParentClose);
   
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
    }
    public override void close()
    {
        base.close();
    }

    public void chatParentOpen(EventBase e = null)
    {
        if(!_obj.activeSelf)
        {
            _obj.SetActive(true);
        }
        chatParentSort();
    }
    /// <summary>
    /// Loading and then closing the window makes initComponent run so that _obj is assigned, and
    /// _obj is then reactivated.
    /// </summary>
    public static void Init()
    {
        UIManager.instance.loadWindow("pre_ui_chat_parent");
        UIManager.instance.closeWindow("pre_ui_chat_parent");
        if(!_obj.activeSelf)
        {
            _obj.SetActive(true);
        }
    }


    public void chatParentClose(EventBase e = null)
    {
        if(_obj.activeSelf)
        {
            _obj.SetActive(false);
        }

        // The panel is removed from sorting so a later chatParentSort adds it again at a fresh
        // position.
        UISortManager.instance.removePanel(_transform.GetComponent<UIPanel>());
        _transform.gameObject.SetActive(false);
    }

    public void chatParentSort()
    {
        // win2 ends as one past the last active top panel. For example, with active entries at
        // indices 0 and 2 it is 3, and topPanels[2] is used. The loop over open windows acts only
        // on the last one, and only when win2 is 0.
        int win = UIManager.instance.openList.Count;
        int win2 = 0;
        for (int i = 0; i < UIManager.instance.topPanels.Count; i++)
        {
            if (UIManager.instance.topPanels[i].gameObject.activeSelf)
                win2 = i + 1;
        }
        for (int j = 0; j < win; j++)
        {
            if (j == win - 1 && win2 <= 0)
            {
                int[] newindex = UISortManager.instance.getPanelLayerAndIdx(UIManager.instance.openList[j].panel);
                UISortManager.instance.addPanelToLayer(_transform.GetComponent<UIPanel>(), newindex[0], newindex[1]);
            }
        }

        if (win2 > 0)
        {
            int[] newindex = UISortManager.instance.getPanelLayerAndIdx(UIManager.instance.topPanels[win2 - 1]);
            UISortManager.instance.addPanelToLayer(_transform.GetComponent<UIPanel>(), newindex[0], newindex[1]);
        }
    }
}
