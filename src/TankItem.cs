/*
 * Fills one tank entry in a list from a TankConfig or a tank id: icon, name, tank-tree icon, lock
 * marker and two skill buttons, and reports clicks through onClick. initUI looks up each child
 * widget by name and wires the buttons once. updateUI then reads the config tables and player data
 * to decide which lock marker to show. Each child widget is optional, so layouts that lack one
 * skip that part. checkTankCanUnlock is static, works from a tank-tree id alone and fills a
 * message list for the conditions that block unlocking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class TankItem : UIItemBase
{
    public SimpleDelegate.Action<TankItem> onClick;

    public TankConfig tankConfig;

    public UISprite tIcon;
    public UISprite treeIcon;
    public UILabel tName;
    public UIButton btn;
    public UILabel tDes;
    public TankModelItem tankModel;
    public Transform nullObj;
    public Transform itemObj;

    public Transform lockSp;
    public Transform lockSp1;
    public Transform selectObj;

    private UIButton _tSkill0;
    private UIButton _tSkill1;
    private UILabel _skillDes;

    /// <summary>
    /// Set by updateUI only when the tank tree is not yet unlocked and the item has a lockSp;
    /// otherwise it keeps the value from an earlier call.
    /// </summary>
    public bool canUnLock;

    protected override void initUI()
    {
        base.initUI();

        // Each lookup may return null, and later code checks these fields before use, so one
        // script serves layouts with or without these children.
        tIcon = TransformUtil.FindChildComponent<UISprite>(transform, "tIcon");
        treeIcon = TransformUtil.FindChildComponent<UISprite>(transform, "treeIcon");
        tName = TransformUtil.FindChildComponent<UILabel>(transform, "tName");
        btn = TransformUtil.FindChildComponent<UIButton>(transform, "btn");
        tDes = TransformUtil.FindChildComponent<UILabel>(transform, "tDes");

        if (btn != null)
        {
            EventDelegate.Add(btn.onClick, clickHandler);
        }

        Transform tankObj = TransformUtil.FindChild(transform, "tankObj");

        // The model helper is created only when the layout has a tankObj child; otherwise
        // tankModel is left untouched.
        if (tankObj != null)
        {
            tankModel = new TankModelItem();
            tankModel.initTransform(tankObj);
        }

        lockSp = TransformUtil.FindChild(transform, "lockSp");
        lockSp1 = TransformUtil.FindChild(transform, "lockSp1");
        selectObj = TransformUtil.FindChild(transform, "selectObj");
        nullObj = TransformUtil.FindChild(transform, "nullObj");
        itemObj = TransformUtil.FindChild(transform, "itemObj");

        _tSkill0 = TransformUtil.FindChildComponent<UIButton>(transform, "tSkill0");
        _tSkill1 = TransformUtil.FindChildComponent<UIButton>(transform, "tSkill1");
        _skillDes = TransformUtil.FindChildComponent<UILabel>(transform, "skillDes");

        // Both skill buttons share one handler, which tells them apart through UIButton.current.
        if (_tSkill0 != null)
        {
            EventDelegate.Add(_tSkill0.onClick, btnClickHandler);
            EventDelegate.Add(_tSkill1.onClick, btnClickHandler);
        }
    }

    /// <summary>
    /// Switches between the empty placeholder (v true) and the filled content (v false); either
    /// child may be missing.
    /// </summary>
    public void setNull(bool v)
    {
        if (nullObj != null)
        {
            nullObj.gameObject.SetActive(v);
        }

        if (itemObj != null)
        {
            itemObj.gameObject.SetActive(!v);
        }
    }

    private void clickHandler()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public override void updateUI(object data)
    {
        // Any other data type keeps the tankConfig from an earlier call, which the code below
        // reads without a check, so the first call must pass one of these two types.
        if (data is TankConfig)
        {
            tankConfig = data as TankConfig;
        }
        else if (data is int)
        {
            int id = (int)data;
            tankConfig = GameData.itn.cfg.getTankConfigByID(id);
        }

        if (tIcon != null)
        {
            IconMananger.instance.updateTankIcon(tIcon, tankConfig);
        }

        if (tName != null)
        {
            tName.text = tankConfig.name;
        }

        if (tDes != null)
        {
            tDes.text = tankConfig.name;
        }

        // The unlock config of the tank's tree supplies the tree icon and the tree id under which
        // the player's unlock state is stored.
        TankUnlockConfig tuc = GameData.itn.cfg.getTankUnlockConfigBytankTreeId(tankConfig.tankTree);

        if (treeIcon != null)
        {
            treeIcon.spriteName = tuc.icon;
        }


        //是否可以解锁
        if (lockSp != null)
        {
            List<string> lockMes = new List<string>();

            PlayerTankData pTankdata = GameData.itn.mp.tankData.getTankDataById(tuc.tankTreeId);

            // An unlocked tree hides both markers; otherwise lockSp marks a tank whose conditions
            // are all met, and lockSp1 shows the first blocking condition from lockMes.
            if (pTankdata != null && pTankdata.isUnlocked == true)
            {
                TransformUtil.setActives(false, lockSp, lockSp1);
            }
            else
            {
                canUnLock = checkTankCanUnlock(tankConfig.tankTree, lockMes);

                if (canUnLock)
                {
                    lockSp.gameObject.SetActive(true);
                    lockSp1.gameObject.SetActive(false);
                }
                else
                {
                    lockSp.gameObject.SetActive(false);
                    lockSp1.gameObject.SetActive(true);
                    //解锁条件描述.
                    lockSp1.Find("lockMes").GetComponent<UILabel>().text = lockMes[0];
                }
            }
        }

        // Skill 0's description is shown by default; btnClickHandler swaps the text when either
        // skill button is clicked.
        if (_tSkill0 != null)
        {
            SkillConfig sc0 = GameData.itn.cfg.getSkillConfigByidDic(tankConfig.tankSkill);
            _tSkill0.normalSprite = sc0.btnIcon;

            if (_skillDes != null)
            {
                _skillDes.text = sc0.desc;
            }
        }

        if (_tSkill1 != null)
        {
            SkillConfig sc1 = GameData.itn.cfg.getSkillConfigByidDic(tankConfig.tankSkill2);
            _tSkill1.normalSprite = sc1.btnIcon;
        }
    }


    protected void btnClickHandler()
    {
        if (_skillDes == null)
        {
            return;
        }

        if (UIButton.current == _tSkill0)
        {
            SkillConfig sc0 = GameData.itn.cfg.getSkillConfigByidDic(tankConfig.tankSkill);
            _skillDes.text = sc0.desc;
        }

        if (UIButton.current == _tSkill1)
        {
            SkillConfig sc1 = GameData.itn.cfg.getSkillConfigByidDic(tankConfig.tankSkill2);
            _skillDes.text = sc1.desc;
        }
    }


    /// <summary>
    /// Walks the tree's unlockCondition rows, each a pair of condition type and argument, and
    /// returns true only if none fails. Type 1 compares the military rank id reached from score,
    /// type 2 the technical rank id reached from stars, and type 19 the diamonds on hand; other
    /// types are ignored.
    /// </summary>
    public static bool checkTankCanUnlock(int treeId, List<string> lockMes)
    {
        TankUnlockConfig tuc = GameData.itn.cfg.getTankUnlockConfigBytankTreeId(treeId);

        int[][] cons = tuc.unlockCondition;

        // right is never set back to true, so after the first unmet condition each later row also
        // adds its message. For rows {1,5},{19,100} with rank id 3 and 200 diamonds, both messages
        // are added and the result is false.
        bool right = true;

        for (int i = 0; i < cons.Length; i++)
        {
            int type = cons[i][0];
            int argu = cons[i][1];

            switch (type)
            {
                case 1:
                    //达到某个军衔。
                    int score = GameData.itn.mp.role.score;
                    MilitaryRankConfig myConfig = GameData.itn.cfg.getMilitaryRankConfigByScore(score);
                    if (myConfig.id < argu)
                    {
                        right = false;
                    }

                    if (!right)
                    {
                        lockMes.Add(string.Format("达到{0}级自动解锁", argu));
                    }
                    break;
                case 2:
                    //达到某个段位

                    TechnicalRankConfig myTRanfConfig = GameData.itn.cfg.getTechnicalRankConfigByStar(GameData.itn.mp.role.technicalRankStar);
                    TechnicalRankConfig mtrConfig = GameData.itn.cfg.getTechnicalRankConfigByid(argu);
                    if (myTRanfConfig.id < argu)
                    {
                        right = false;
                    }

                    if (!right)
                    {
                        lockMes.Add(string.Format("段位达到{0}自动解锁", mtrConfig.name));
                    }
                    break;

                case 19:

                    int diamond = GameData.itn.mp.diamond;
                    if (diamond < argu)
                    {
                        right = false;
                    }

                    if (!right)
                    {
                        lockMes.Add(string.Format("花费钻石{0}解锁", argu));
                    }
                    break;
            }
        }

        return right;
    }
}
