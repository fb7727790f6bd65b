/*
 * Drives the tank factory's equipment screen. Six slot items on the left show what is equipped in
 * the current panel, a scrollable bag on the right lists equipment for the current panel and part,
 * and a grid of TankPtItem rows compares the tank's base score per category with the score after
 * equipped bonuses. _curPanel and _curPart hold the selection that updateLeft and updateRight
 * read. Clicks open or close a shared button list, whose events send put-on, put-off and info
 * requests to the equip manager, and the manager's result events refresh the lists, the scores and
 * the experience animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using Object = UnityEngine.Object;

[Hotfix]
public class TankFactoryEquipUI : UIItemBase
{
    public static TankFactoryEquipUI instance { get; private set; }

    TankEquipSlotItem[] _slots;
    TankEquipInfoItem _equipInfo;
    TankEquipMan manager;

    TankPtItem[] _tankPtItems;

    Transform _left;
    Transform _right;
    UIScrollView _bagView;
    UIGrid _bagGrid;
    GameObject _bagPre;

    /// <summary>
    /// Toggle of each slot in slot order; updateRight sets the one for _curPart, so part n is at
    /// index n - 1.
    /// </summary>
    UIToggle[] _slotTogs; //之前的挂点页签数组

    protected UIGrid _tankPtGrid;

    /// <summary>
    /// Category ids; they equal the TankPtItem row index and the PTNAMES order, and form the first
    /// element of each equipPts entry.
    /// </summary>
    private const int GJ = 0; //攻击类
    private const int ZJ = 1; //装甲类
    private const int SM = 2; //生命类
    private const int SD = 3; //速度类

    /// <summary>
    /// Current panel and part, both 1-based, shared by every refresh.
    /// </summary>
    private int _curPanel = 1;
    private int _curPart = 1;

    /// <summary>
    /// Bag items reused across refreshes; CreateItemByCount grows the list to the needed count.
    /// </summary>
    List<TankEquipBagItem> _bags = new List<TankEquipBagItem>();

    /// <summary>
    /// Bonus table indexed as [quality][part - 1][entry], where each entry is {category, value}.
    /// TankPtItem adds value / 10000 times the equipment level to the matching category; quality 0,
    /// part 1, level 5 adds 720 / 10000 * 5 = 0.36 to the GJ row.
    /// </summary>
    public static readonly int[][][][] equipPts =
    {
        new[]
        {
            //炮弹
            new[]
            {
                new[] { GJ, 720},
            },
            //炮管
            new[]
            {
                new[] { GJ, 720},
            },
            //装甲
            new[]
            {
                new[] { ZJ, 900},
                new[] { SM, 720},
            },
            //防护罩
            new[]
            {
                new[] { ZJ, 900},
                new[] { SM, 720},
            },
            //发射器
            new[]
            {
                new[] { GJ, 360},
                new[] { SM, 180},
            },
            //推进器
            new[]
            {
                new[] { SM, 180},
                new[] { SD, 1800},
            },
        },
        
        new[]
        {
            //炮弹
            new[]
            {
                new[] { GJ, 1220},
            },
            //炮管
            new[]
            {
                new[] { GJ, 1220},
            },
            //装甲
            new[]
            {
                new[] { ZJ, 1525},
                new[] { SM, 1220},
            },
            //防护罩
            new[]
            {
                new[] { ZJ, 1525},
                new[] { SM, 1220},
            },
            //发射器
            new[]
            {
                new[] { GJ, 610},
                new[] { SM, 305},
            },
            //推进器
            new[]
            {
                new[] { SM, 305},
                new[] { SD, 3050},
            },
        },
        
        new[]
        {
            //炮弹
            new[]
            {
                new[] { GJ, 2000},
            },
            //炮管
            new[]
            {
                new[] { GJ, 2000},
            },
            //装甲
            new[]
            {
                new[] { ZJ, 2500},
                new[] { SM, 2000},
            },
            //防护罩
            new[]
            {
                new[] { ZJ, 2500},
                new[] { SM, 2000},
            },
            //发射器
            new[]
            {
                new[] { GJ, 1000},
                new[] { SM, 500},
            },
            //推进器
            new[]
            {
                new[] { SM, 500},
                new[] { SD, 5000},
            },
            
        }
        
    };

    #region 保存坦克表的加分

    /// <summary>
    /// 坦克表显示的得分
    /// </summary>
    public struct TankPt
    {
        public int id;
        /// <summary>
        /// Four score and description pairs in constructor order.
        /// </summary>
        public Pt[] pts;

        public TankPt(int id,
            int pt1, string des1,
            int pt2, string des2,
            int pt3, string des3,
            int pt4, string des4)
        {
            this.id = id;
            pts = new[]
            {
                new Pt(pt1, des1), new Pt(pt2, des2), new Pt(pt3, des3), new Pt(pt4, des4)
            };
        }

        public struct Pt
        {
            public int score;
            public string desc;

            public Pt(int score, string desc)
            {
                this.score = score;
                this.desc = desc;
            }
        }
    }

    #endregion

    [Hotfix]
    public class TankPtItem : UIItemBase
    {
        protected override void autoInitUI()
        {
            base.initUI();

            // Each child is found by a fixed name and GetComponent is called on the result, so all
            // must exist on the prefab.
            _name = transform.Find("name").GetComponent<UILabel>();
            _score = transform.Find("score").GetComponent<UISprite>();
            _barTank = transform.Find("_barTank").GetComponent<UIProgressBar>();
            _barEquip = transform.Find("_barEquip").GetComponent<UIProgressBar>();

            _Grid = transform.Find("_Grid").GetComponent<UIGrid>();
        }

        private static readonly string[] PTNAMES = new[]
        {
            "攻击",
            "装甲",
            "生命",
            "速度"
        };

        /// <summary>
        /// Score used by the parameterless update.
        /// </summary>
        private int pt; //当前分数
        private int idx; //在装备界面数组中的索引

        UISprite[] qualityArrows;

        UILabel _name;
        UISprite _score;
        UIProgressBar _barTank;
        UIProgressBar _barEquip;
        UIGrid _Grid;
        

        protected override void doAfterInit()
        {
            base.doAfterInit();

            // Arrows named from "qualityArrow (1)" upward; update shows the first quality + 1 of
            // them.
            qualityArrows =  TransformUtil.getChildsComponentByPreNameFormat<UISprite>(_Grid.transform, "qualityArrow ({0})", 1);
        }

        public void init(int idx)
        {
            // idx serves as both the PTNAMES index and the equipPts category this row sums.
            this.idx = idx;
            _name.text = PTNAMES[idx];
        }

        public void update()
        {
            update(pt);
        }

        public void update(int pt)
        {
            // Equipped slots are read through the factory screen; without that instance only the
            // base score counts.
            TankEquipSlotItem[] items = TankFactoryUI.instance ? TankFactoryUI.instance.equipUI.getSlotDatas() : new TankEquipSlotItem[0];
            
            // The base score is in hundredths, so pt 30 gives 0.30 on the tank bar.
            float score = pt/100f;
            _barTank.value = score;

            // Highest quality among equipment that adds to this category; it stays -1 when none
            // does, which hides every arrow.
            int quality = -1;
            for (int i = 0; i < items.Length; i++)
            {
                TankEquipData data = items[i].data;
                if (data == null)
                    continue;
                
                int q = data.config.quality;
                int part = data.config.part - 1;
                int l = data.level;

                int[][] ptss = equipPts[q][part];
                for (int i1 = 0; i1 < ptss.Length; i1++)
                {
                    if (ptss[i1][0] == idx)
                    {
                        // Base 0.30 plus a quality 1, part 5, level 2 item on the GJ row adds 610
                        // / 10000 * 2 = 0.122, so the equipment bar shows 0.422 and arrows 0 and 1
                        // are shown.
                        score += ptss[i1][1] / 10000f * l;
                        if (q > quality)
                            quality = q;
                    }
                }
            }

            _barEquip.value = score;
            for (int i = 0; i < qualityArrows.Length; i++)
            {
                qualityArrows[i].gameObject.SetActive(i <= quality);
            }


            string scoreName;
            // Grade from the combined score: above 0.48 is s, above 0.33 is a, above 0.17 is b,
            // else c, and anything outside 0 to 1 is e; 0.422 gives "pic_a".
            if (score > 1 || score < 0)
                scoreName = "e";
            else if (score > 0.48f)
                scoreName = "s";
            else if (score > 0.33f)
                scoreName = "a";
            else if (score > 0.17)
                scoreName = "b";
            else
                scoreName = "c";

            scoreName = "pic_" + scoreName;
                _score.spriteName = scoreName;
        }
    }

    protected override void initUI()
    {
        base.initUI();

        manager = GameData.itn.mp.tankEquipMan;

        // The left and right halves are switched on here because later lookups and refreshes go
        // through them.
        var dot = transform.Find("dot");
        _left = transform.Find("left");
        _left.gameObject.SetActive(true);
        _right = transform.Find("right");
        _right.gameObject.SetActive(true);

        _bagView = _right.Find("view").GetComponent<UIScrollView>();
        _bagGrid = _bagView.transform.Find("grid").GetComponent<UIGrid>();
        _bagPre = _bagGrid.transform.Find("_bagPre").gameObject;

        _tankPtGrid = transform.Find("_tankPtGrid").GetComponent<UIGrid>();


        _equipInfo = new TankEquipInfoItem();
        _equipInfo.initTransform(transform.Find("-equipInfo"));




        // Slots are created from children named "-slot (1)" upward, and each starts on panel 1
        // with part i + 1, so child order must match part order.
        _slots = UIUtil.createItemsByPreNameFormat<TankEquipSlotItem>(_left.transform, "-slot ({0})", 1);
        _slotTogs = new UIToggle[_slots.Length];
        for (int i = 0; i < _slots.Length; i++)
        {
            _slots[i].init(1, i + 1);
            _slots[i].onClick = onSlotClick;
            _slotTogs[i] = _slots[i].toggle;
        }

        _tankPtItems = UIUtil.createItemsByPreNameFormat<TankPtItem>(_tankPtGrid.transform, "tankPt ({0})", 1);
        for (int i = 0; i < _tankPtItems.Length; i++)
        {
            _tankPtItems[i].init(i);
        }

        // The prefab serves only as the template for bag items, so it is hidden.
        _bagPre.SetActive(false);

        // _curPanel already starts at 1, so selectLevel sees no change and skips its reset; the
        // explicit ResetPosition below covers the first show.
        selectLevel(1);
        _bagView.ResetPosition();
        
    }

    protected override void initEvent()
    {
        base.initEvent();

        // Result events from equipment operations refresh the screen; button list events carry the
        // clicked item. Both the info and the upgrade button open the info panel.
        MvcEventDispatcher.instance.addEventListener("tank_equip_all_tank_update_ok", updateListOk, false);
        MvcEventDispatcher.instance.addEventListener("tanke_equip_upgrade_ok", upgradeOk, false);
        MvcEventDispatcher.instance.addEventListener("tanke_equip_putoff_ok", putoffOk, false);
        MvcEventDispatcher.instance.addEventListener("tanke_equip_puton_ok", putonOk, false);
        MvcEventDispatcher.instance.addEventListener("tanke_equip_get_ok", expUpOk, false);

        MvcEventDispatcher.instance.addEventListener("tank_equip_update_pt_view", updateTankPt, false);

        MvcEventDispatcher.instance.addEventListener("button_list_click_info", showinfo, false);
        MvcEventDispatcher.instance.addEventListener("button_list_click_put_on", puton, false);
        MvcEventDispatcher.instance.addEventListener("button_list_click_put_off", putoff, false);
        MvcEventDispatcher.instance.addEventListener("button_list_click_up_grade", showinfo, false);

    }

    private void updateTankPt(EventBase e)
    {
        // curLevel is 1-based; each row gets the tank tree's base score for that level and its own
        // category.
        int level = TankFactoryUI.instance.curLevel - 1;

        TankUnlockConfig currentTreeConfig = TankFactoryUI.instance.curTreeConfig;
        for (int i = 0; i < _tankPtItems.Length; i++)
        {
            _tankPtItems[i].update(currentTreeConfig.pts[level][i]);
        }

    }

    public TankEquipSlotItem[] getSlotDatas()
    {
        return _slots;
    }
    
    void puton(EventBase e)
    {
        // Ignored while this screen is inactive in the hierarchy; otherwise the button list is
        // closed whether or not an item came with the event.
        if (!gameObject.activeInHierarchy)
            return;
        
        TankEquipItem item = (e as EventSimpleParam).objParams as TankEquipItem;
        if (item != null)
        {
            manager.puton(item.data);
        }

        MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
    }

    void putoff(EventBase e)
    {
        if (!gameObject.activeInHierarchy)
            return;

        TankEquipItem item = (e as EventSimpleParam).objParams as TankEquipItem;
        if (item != null)
        {
            manager.putoff(item.data);
        }

        MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
    }

    void showinfo(EventBase e)
    {
        if (!gameObject.activeInHierarchy)
            return;
        
        TankEquipItem item = (e as EventSimpleParam).objParams as TankEquipItem;
        if (item != null)
        {
            _equipInfo.updateByData(item.data);
        }

        MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
    }

    private void onSlotClick(TankEquipItem item)
    {
        // The button list is handled first; new equipment is then marked read and a dot decrement
        // is dispatched with it, and finally the slot's part becomes current, which reloads the
        // bag.
        checkOpenBtnLst(item);
        if(item.data != null && item.data.isNew)
        {
            manager.setEquipReaded(item.data);
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tank_equip_dot_sub_count", item.data));
        }

        TankEquipSlotItem slot = item as TankEquipSlotItem;
        selectPart(slot.part);
    }

    private void onBagItemClick(TankEquipItem item)
    {
        checkOpenBtnLst(item);
        if (item.data != null && item.data.isNew)
        {
            manager.setEquipReaded(item.data);
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("tank_equip_dot_sub_count", item.data));
        }
    }
    
    void checkOpenBtnLst(TankEquipItem item)
    {
        // A second click on the item the button list already shows closes it; an item holding data
        // opens the list and selects its part; an empty slot closes it.
        bool isCurrentTask = item == TankFactoryUI.instance.btnLst.currentObj;
        if (isCurrentTask)
        {
            MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
        }
        else if(item.data != null)
        {
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("button_list_open", item));
            selectPart(item.data.config.part);
        }
        else
        {
            MvcEventDispatcher.instance.dispatch(new EventBase("button_list_close"));
        }
    }

    public void selectLevel(int level)
    {
        // Only a real panel change resets the bag scroll position; slots and bag are redrawn in
        // every case.
        bool refresh = _curPanel != level;
        _curPanel = level;
        updateLeft();
        selectPart(_curPart);
        if (refresh)
        {
            _bagView.ResetPosition();
        }
    }

    private void selectPart(int part)
    {
        _curPart = part;
        updateRight();
    }

    void updateListOk(EventBase e)
    {
        // After the whole list is reloaded, the selection returns to panel 1, part 1.
        _curPart = _curPanel = 1;
        updateLeft();
        updateRight();
        
    }

    void upgradeOk(EventBase e)
    {   
        TankEquipData[] datas = (e as EventSimpleParam).objParams as TankEquipData[];
        // Element 1 of the payload gives the panel to refresh; see updatePanel.
        updatePanel(datas[1].panel);
        
    }
    
    void putoffOk(EventBase e)
    {
        // A put-off changes both the slots and the bag, so both are redrawn, the info panel is
        // hidden and the score rows are recomputed with their base scores.
        updateLeft();
        updateRight();
        this._equipInfo.SetActive(false);
        updateTankPt(null);
    }
    
    void putonOk(EventBase e)
    {
        // Same full refresh as putoffOk, since equipping also moves an item between the bag and a
        // slot.
        updateLeft();
        updateRight();
        this._equipInfo.SetActive(false);
        updateTankPt(null);
    }
    
    void expUpOk(EventBase e)
    {
        // The payload holds the data before (element 0) and after (element 1) gaining experience.
        TankEquipData[] datas = (e as EventSimpleParam).objParams as TankEquipData[];
        TankEquipData mDatas = datas[0];
        TankEquipData cDatas = datas[1];

        TankEquipItem cItem = null;
        for (int i = 0; i < _bags.Count; i++)
        {
            TankEquipItem bagitem = _bags[i];
            if (bagitem.data == null)
                continue;

            if (bagitem.data.id == cDatas.id)
            {
                cItem = bagitem;
                break;
            }
        }
        // Slots are only searched once the item was found in the bag; an equipped match plays the
        // animation and returns, otherwise the bag item plays it.
        for (int i = 0; i < this._slots.Length && cItem != null; i++)
        {
            TankEquipSlotItem slotItem = _slots[i];
            if (slotItem.data == null)
                continue;

            if (slotItem.data.id == cDatas.id)
            {
                slotItem.playExpUpAnimation(mDatas, cDatas);
                return;
            }
        }
        if (cItem != null)
            cItem.playExpUpAnimation(mDatas, cDatas);
    }

    public void updateByModle()
    {
        // Resets the selection to panel 1, part 1 and redraws both sides.
        _curPanel = 1;
        _curPart = 1;

        updateLeft();
        updateRight();
    }

    public void updatePanel(int panel)
    {
        // Panel 0 is the one updateRight loads the bag from, so it refreshes the bag; a panel
        // equal to the current one redraws the slots. The two checks are independent.
        if (panel == 0)
            updateRight();
        if (panel == _curPanel)
            updateLeft();
    }

    private void updateRight()
    {
        // Parts are 1-based, so part 1 selects toggle index 0.
        _slotTogs[_curPart - 1].value = true;

        //右边的装备列表
        List<TankEquipData> datas = manager.getPanelData(0, _curPanel, _curPart);

        // Sorted with comparision before items are filled, so the bag order follows it.
        CollectionUtil.QuickSort(datas, comparision);
        int count = datas.Count;
        // Makes at least count items exist under the grid, built from _bagPre and reused through
        // _bags.
        UIUtil.CreateItemByCount(count, _bags, _bagGrid.gameObject, _bagPre,null,null);

        TankEquipBagItem item;
        for (int i = 0; i < count; i++)
        {
            item = _bags[i];

            item.updateByData(i < count ? datas[i] : null);
            item.onClick = onBagItemClick;
        }
        // The grid lays the items out again after their data changed.
        _bagGrid.repositionNow = true;

        updateTogsDot();
    }

    /// <summary>
    /// Orders entries with a null config last, then by part ascending, then by quality and by level
    /// descending; within one part quality 2 comes before quality 1, and at equal quality level 5
    /// comes before level 3.
    /// </summary>
    int comparision(TankEquipData A, TankEquipData B)
    {
        if (A.config == null)
            return 1;
        if (B.config == null)
            return -1;

        int re = A.config.part.CompareTo(B.config.part);
        if (re != 0)
            return re;

        re = A.config.quality.CompareTo(B.config.quality);
        if (re != 0)
            return -re;

        re = A.level.CompareTo(B.level);
        return -re;
    }

    private void updateLeft()
    {
        // Fixed at six iterations, one per part, matching the slots created in initUI.
        for (int i = 0; i < 6; i++)
        {
            TankEquipSlotItem slot = _slots[i];
            slot.updateByPanel(_curPanel);
        }
    }

    private void updateTogsDot()
    {
        // Counts new equipment per config level in four buckets and, for the current panel only,
        // per part in six buckets; config level and part are both 1-based.
        int[] levelPartDot = new int[4];
        int[] partDot = new int[6];

        int level;
        int part;

        foreach (KeyValuePair<int, TankEquipData> pair in manager.Equips)
        {
            TankEquipData equip = pair.Value;

            if (equip.isNew == false)
                continue;

            level = equip.config.level - 1;
            part = equip.config.part - 1;

            if (_curPanel == level + 1)
            {
                partDot[part]++;
            }
            levelPartDot[level]++;
        }
    }
}
