/*
 * Shows server notices one at a time in a window, each with a title, a message and, for award
 * notices, a grid of reward icons. updateByModle passes each incoming message to createNotice,
 * which adds a NoticeData, clones the hidden Item template under parent and wraps the clone in a
 * NoticeItemn. The lists _allNoticeData and _allNoticeItem grow and shrink together, and only the
 * first item in _allNoticeItem is set active. Closing an item removes it from both lists, shows
 * the next one, and closes the window once no notice data remains.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class AwardOfferUI : WindowBase
{
    /// <summary>
    /// Wraps one cloned notice panel: it finds the panel's labels, award grid and close button, and
    /// reports a click on that button through onclick so the window can remove the panel.
    /// </summary>
    public class NoticeItemn
    {
        public Transform _transform;
        private UILabel _noticeTitle;
        private UILabel _noticeMessage;

        private GameObject _item;

        private GameObject _itemParent;

        public delegate void closeBtn(NoticeItemn item);

        private UIButton _close;

        public closeBtn onclick;

        public NoticeData data;


        public NoticeItemn(Transform transform)
        {
            _transform = transform;
            _noticeTitle = _transform.Find("noticeTitle").GetComponent<UILabel>();
            _noticeMessage = _transform.Find("noticeMessage").GetComponent<UILabel>();
            _itemParent = _transform.Find("awardGrid").gameObject;
            _item = _transform.Find("awardGrid/awardItem").gameObject;
            // The award template is moved out of awardGrid and hidden, so the grid lays out only
            // the clones and not the template.
            _item.transform.parent = _transform;
            _item.SetActive(false);

            _close = transform.Find("btn").GetComponent<UIButton>();
            EventDelegate.Add(_close.onClick, closeItem);
        }

        public void setSetActive(bool active)
        {
            _transform.gameObject.SetActive(active);
        }

        void closeItem()
        {
            if (onclick != null)
            {
                onclick(this);
            }
        }

        /// <summary>
        /// updateByData reads only the first two titles: index 0 for plain notices and index 1 for
        /// award notices.
        /// </summary>
        string[] title = new[] { "公告", "奖励通知", "3", "4", "5" };
        string[] content = new[] { "11", "22", "33", "44", "55" };

        private List<AwardIteam> _awardLst = new List<AwardIteam>();

        /// <summary>
        /// noticeTitle chooses the layout: a value above 100, e.g. 101, shows the award title, the
        /// message and the goods; exactly 1 shows the plain title and message with no awards; any
        /// other value leaves the labels as they were.
        /// </summary>
        public void updateByData(NoticeData data)
        {
            this.data = data;
            if (data.noticeTitle > 100)
            {
                _noticeTitle.text = title[1];
                _noticeMessage.text = data.noticeContent;
                updateAward(data);
            }
            switch (data.noticeTitle)
            {
                case 1:
                    {
                        _noticeTitle.text = title[0];
                        _noticeMessage.text = data.noticeContent;
                    }
                    break;
            }

            _itemParent.GetComponent<UIGrid>().repositionNow = true;
        }

        void updateAward(NoticeData data)
        {
            if (data.goods != null)
            {
                // The loop below indexes _awardLst up to goods.Count, so it relies on this call
                // leaving at least that many entries in the list.
                UIUtil.CreateItemByCount(data.goods.Count,
                      _awardLst, _itemParent, _item);
                for (int i = 0; i < data.goods.Count; i++)
                {
                    _awardLst[i].updateByData(data.goods[i]);
                }
            }

            _itemParent.GetComponent<UIGrid>().repositionNow = true;
        }

        public class AwardIteam : UIItemBase
        {
            private UISprite _icon;
            private UILabel _count;
            private UISprite _bg;

            protected override void initUI()
            {
                base.initUI();

                _icon = transform.Find("icon").GetComponent<UISprite>();
                _count = transform.Find("count").GetComponent<UILabel>();
                _bg = transform.Find("bg").GetComponent<UISprite>();
            }

            protected override void initEvent()
            {
                base.initEvent();
            }

            public void updateByData(Goods data)
            {

                // flag selects how one reward is drawn; GOOD_TYPE_TITLE, GOOD_TYPE_MECH_CRIT and
                // unlisted flags change nothing, so the row keeps whatever it showed before.
                switch (data.flag)
                {
                    case Goods.GOOD_TYPE_ITEM:
                        {
                            _bg.gameObject.SetActive(false);
                            _icon.spriteName = data.iconName;
                            _count.text = "X " + data.count;
                            break;
                        }
                    case Goods.GOOD_TYPE_SKIN:
                        {
                            _bg.gameObject.SetActive(true);
                            SkinConfig sk = (SkinConfig)data.config;
                            if (sk != null)
                            {
                                // Only skin types 2 and 3 get a background sprite; any other type
                                // leaves through break before the icon and count are set.
                                if (sk.type == 2)
                                {
                                    _bg.spriteName = "pic_tuowei";
                                }
                                else if (sk.type == 3)
                                {
                                    _bg.spriteName = "pic_pifu";
                                }
                                else
                                {
                                    break;
                                }
                                _icon.spriteName = sk.iconName;
                                _count.text = data.count + "天";
                            }
                            break;
                        }
                    case Goods.GOOD_TYPE_TITLE:
                        {
                            break;
                        }
                    case Goods.GOOD_TYPE_HEAD:
                        {
                            _bg.gameObject.SetActive(true);
                            _bg.spriteName = "pic_touxiangkuang";
                            // Head rewards show only the frame background, with the icon sprite
                            // cleared.
                            _icon.spriteName = "";
                            _count.text = data.count + "天";
                            break;
                        }
                    case Goods.GOOD_TYPE_MECH_CRIT:
                        {
                            break;
                        }
                    default:
                        {

                            break;
                        }
                }

            }
        }

    }


    public class NoticeData
    {
        public int noticeId;
        public int noticeTitle;
        public string noticeContent;
        public List<Goods> goods;
    }

    private GameObject _itemParent;
    private GameObject _item;

    List<NoticeData> _allNoticeData = new List<NoticeData>();
    List<NoticeItemn> _allNoticeItem = new List<NoticeItemn>();

    public override void initComponent()
    {
        base.initComponent();

        _item = transform.Find("parent/Item").gameObject;
        _itemParent = transform.Find("parent").gameObject;
        // Moving the template out of parent keeps it alive when closeWin destroys every child of
        // parent, so later notices can still be cloned from it.
        _item.transform.parent = transform;
        _item.gameObject.SetActive(false);

    }

    public override void updateByModle(object data)
    {
        base.updateByModle(data);
        createNotice(data);
    }

    private void createNotice(object eb)
    {
        Proto_MSG_CHAT_NOTICE notice = eb as Proto_MSG_CHAT_NOTICE;
        if (notice != null)
        {
            NoticeData data = new NoticeData();
            // The data is added alongside its item so both lists grow together and closeNotice can
            // remove the pair.
            _allNoticeData.Add(data);
            GameObject box = NGUITools.AddChild(_itemParent, _item);
            box.SetActive(true);
            NoticeItemn item = new NoticeItemn(box.transform);
            item.onclick = closeNotice;
            item.updateByData(data);
            _allNoticeItem.Add(item);
        }

        // Only index 0 is shown, so a notice arriving while another is open waits behind it.
        for (int i = 0; i < _allNoticeItem.Count; i++)
        {
            _allNoticeItem[i].setSetActive(i == 0);
        }

    }


    void closeNotice(NoticeItemn item)
    {
        item._transform.gameObject.SetActive(false);
        if (_allNoticeData.Contains(item.data))
        {
            _allNoticeData.Remove(item.data);
        }
        if (_allNoticeItem.Contains(item))
        {
            _allNoticeItem.Remove(item);
        }
        // After removal the next notice in order moves to index 0 and becomes the visible one.
        for (int i = 0; i < _allNoticeItem.Count; i++)
        {
            _allNoticeItem[i].setSetActive(i == 0);
        }
        GameObject.Destroy(item._transform.gameObject);
        // The window closes only when the last notice is gone; closeWin then clears both lists and
        // destroys every remaining clone.
        if (_allNoticeData.Count <= 0)
        {
            closeWin();
        }
    }

    public override void open()
    {

        base.open();
    }

    protected override void closeWin()
    {
        _allNoticeData.Clear();
        _allNoticeItem.Clear();
        _itemParent.transform.DestroyChildren();
        base.closeWin();
    }
}
