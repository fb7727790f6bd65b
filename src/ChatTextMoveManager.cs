/*
 * Drives scrolling chat lines built from a template label. init records the template and its
 * parent and must run first. Each string passed to addChatTextToShow takes an inactive pooled
 * item, or else a new clone, and starts at the right screen edge. Non-bottom lines appear at a
 * random height in the upper half. Bottom lines are also queued. onTick moves every active pooled
 * item. onTick1 moves only the queued lines, and releases the next one only after the previous one
 * has fully entered. Both stop running once nothing is left active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatTextMoveManager
{
    public ChatTextMoveManager()
    {
    }

    public void init(GameObject go)
    {
        _item = go;
        _itemParent = _item.transform.parent;
        _chatTextItemlist = new List<ChatMoveTextItem>();
        _blackNameList = new List<string>();
    }

    /// <summary>
    /// No duplicate check is made; this class only stores and queries the list.
    /// </summary>
    public void addToBlackNameList(string blackN)
    {
        _blackNameList.Add(blackN);
    }

    /// <summary>
    /// Linear search with exact, case-sensitive string equality.
    /// </summary>
    public bool isExistBlackNameList(string name)
    {
        for (int i = 0; i < _blackNameList.Count; i++)
        {
            if (_blackNameList[i] == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Null or empty input leaves the running state unchanged. Every line in one call gets the same
    /// name, callback and flags.
    /// </summary>
    public void addChatTextToShow(string[] chatTextList, string name, ChatMoveTextItem.ChatMoveTextClick onClick = null, bool isShowName =false ,bool isButtom = false,bool FixedSpeed = false)
    {
        if (chatTextList == null)
            return;
        if (chatTextList.Length < 1)
            return;
        for (int i = 0; i < chatTextList.Length; i++)
        {
            ChatMoveTextItem cmti = getChatMoveTextItemOb();
            cmti.setData(chatTextList[i],getItemRandomPos(isButtom),name,onClick,isShowName,FixedSpeed);
            if (isButtom)
            {
                // Queued items are already active and positioned, but onTick1 does not move them
                // until their turn.
                _moveTextQueue.Enqueue(cmti);
            }
        }
        // Turns on ticking; whichever tick method runs clears this flag once no items are left
        // active.
        _isCurRun = true;
    }

    /// <summary>
    /// An inactive item counts as free, because items deactivate themselves when their run ends.
    /// </summary>
    private ChatMoveTextItem getChatMoveTextItemOb()
    {
        ChatMoveTextItem cmti = null;
        for (int i = 0; i < _chatTextItemlist.Count; i++)
        {
            if (_chatTextItemlist[i].gameObject.activeSelf)
            {
                continue;
            }
            cmti = _chatTextItemlist[i];
            cmti.gameObject.SetActive(true);
            return cmti;
        }
        if (cmti == null)
        {
            // A new clone is added to the pool before setup and placed under the template's
            // parent, so both the pool and coordinate conversion treat it like the template.
            GameObject go = GameObject.Instantiate(_item) as GameObject;
            cmti = new ChatMoveTextItem(go.transform);
            _chatTextItemlist.Add(cmti);
            go.transform.parent = _itemParent;
            go.transform.localPosition = new Vector3(0,-257,0);
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
        }
        return cmti;
    }

    public void onTick()
    {
        if (_isCurRun)
        {
            // Assumes the pass is finished until an active item is found; a frame in which every
            // item is inactive stops further ticking.
            _setRunFalse = true;
            for (int i = 0; i < _chatTextItemlist.Count; i++)
            {
                if (!_chatTextItemlist[i].gameObject.activeSelf)
                {
                    continue;
                }
                _setRunFalse = false;
                _chatTextItemlist[i].doRunChatText();
            }
            if (_setRunFalse)
            {
                _isCurRun = false;
            }
        }
    }

    public void onTick1()
    {
        if (_isCurRun)
        {
            // _isMoveNext is true initially and after clean, so the first queued line is released
            // at once.
            if (_isMoveNext && _moveTextQueue.Count > 0)
            {
                _isMoveNext = false;
                _lastCMTI = _moveTextQueue.Dequeue();
                _queueMoveTextList.Add(_lastCMTI);
            }
            // Each following line is released only when the last released one is fully visible, so
            // bottom lines follow each other without overlapping.
            _isMoveNext = _lastCMTI.isAllShow();

            _setRunFalse = true;
            for (int i = 0; i < _queueMoveTextList.Count; i++)
            {
                if (!_queueMoveTextList[i].gameObject.activeSelf)
                {
                    _queueMoveTextList.RemoveAt(i);
                    // Stepping the index back after RemoveAt keeps the element that shifted into
                    // slot i from being skipped.
                    i--;
                    continue;
                }
                _setRunFalse = false;
                _queueMoveTextList[i].doRunChatText();
            }
            if (_setRunFalse)
            {
                _isCurRun = false;
            }
        }
    }

    /// <summary>
    /// 取得屏幕最右边的随机高度
    /// </summary>
    /// <returns></returns>
    private Vector3 getItemRandomPos(bool isButtom)
    {
        float y,x;

        if (isButtom)
        {
            // Viewport x = 1 is the right screen edge; bottom lines sit at 2.5% of the screen
            // height.
            y = 0.025f;
            x = 1;
        }
        else
        {
            y = Random.Range(0.5f, 0.97f);
            x = 1;
        }

        Vector3 pos = DungeonSceneMan.instance.worldCamera.ViewportToScreenPoint(new Vector3(x, y));
        // Converts the screen point into the local pixel space of the items' parent, which is the
        // space setData and the movement methods use.
        Vector3 p =  NGUIMath.ScreenToParentPixels(pos,_itemParent);
        return p;
    }

    public void clean()
    {
        // Destroys the pooled objects instead of deactivating them, so the pool starts empty
        // again. Resetting _isMoveNext lets the next queued line start immediately.
        _setRunFalse = false;
        _isCurRun = false;
        for (int i = 0; i < _chatTextItemlist.Count; i++)
        {
            MonoBehaviour.Destroy(_chatTextItemlist[i].gameObject);
        }
        _chatTextItemlist.Clear();
        _blackNameList.Clear();
        _isMoveNext = true;
        _queueMoveTextList.Clear();
        _moveTextQueue.Clear();
    }

    private bool _isCurRun = false;
    //队列滚动聊天
    Queue<ChatMoveTextItem> _moveTextQueue = new Queue<ChatMoveTextItem>();
    bool _isMoveNext = true;
    List<ChatMoveTextItem> _queueMoveTextList = new List<ChatMoveTextItem> ();

    private List<ChatMoveTextItem> _chatTextItemlist;
    private GameObject _item;
    private Transform _itemParent;

    private List<string> _blackNameList;

    private bool _setRunFalse = false;

    private ChatMoveTextItem _lastCMTI;
}
