/*
 * A GM command window lists GM commands from config, grouped by type, lets the user fill in up to
 * two parameters, and sends commands that begin with "!" or the full-width "！" through NetManager
 * with id 651. Type buttons call updateByType, which rebuilds the command rows and a map from
 * keyboard shortcuts to rows. Clicking a row or pressing its shortcut runs GMBtnOnClick, which
 * shows the parameter inputs, loads their saved values from PlayerPrefs and rebuilds the command
 * text. It then opens a tank picker, sends at once, or waits for a second click. The nested
 * GameTankeFactory assembles a tank model from driver, turret, hull and flag resources held in
 * static fields.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GMCodeUI : WindowBase 
{
    /// <summary>
    /// Type buttons; button i selects GM type i+1 in btnHandler.
    /// </summary>
    private UIButton[] _btns;
    private UIButton _sendBtn;
    /// <summary>
    /// Toggles found under the same children as _btns; chectGameModel keeps their on state matched
    /// to the chosen button index.
    /// </summary>
    private UIToggle[] _togs;
    /// <summary>
    /// Commands keyed by GM type; updateByType reads keys 1 and 2.
    /// </summary>
    private Dictionary<int, List<gmConfig>> _gmconfigDic;
    private gmConfig _curConfig;
    private GameObject _itemPre;
    private UIInput _gmInput;
    private UIInput _param1Input;
    private UIInput _param2Input;
    private GameObject _gmShowParent;
    private GameObject _gmShowScroll;
    private GameObject _gmTwoStepParent;
    private GameObject _gmTwoItemPre;
    private GameObject _gmTwoStepPanel;
    private UIButton _gmTwoStepReturn;
    private Dictionary<int, string> _icons;

    /// <summary>
    /// Operate type whose picker cells are currently built; "0" means none are built, so the first
    /// non-zero type always builds.
    /// </summary>
    private string _curTwoType = "0";
    /// <summary>
    /// Maps a config's keyboard string to its row; rebuilt by updateByType and read by Update for
    /// shortcuts.
    /// </summary>
    private Dictionary<string, GMCodeItem> _GMCodeItemDic;
    /// <summary>
    /// Row clicked last; its config id keys the saved parameter values, and its gmCode seeds the
    /// command text.
    /// </summary>
    private GMCodeItem _cruGMGodeItem;

    public override void initComponent()
    {
        base.initComponent();
        _gmconfigDic = GameData.itn.cfg.getAllGmConfig();
        _itemPre = _transform.Find("Scroll View/Grid/gmPre").gameObject;
        // The template is moved out of the grid and hidden, so DestroyChildren on the grid never
        // destroys it and the grid does not lay it out.
        _itemPre.transform.parent = _transform;
        _itemPre.SetActive(false);
        _gmShowParent = _transform.Find("Scroll View/Grid").gameObject;
        _gmShowScroll = _transform.Find("Scroll View").gameObject;
        _btns = TransformUtil.getChildComponentByPreName<UIButton>(_transform.Find("gmType"), "Toggle", 1);
        _togs = TransformUtil.getChildComponentByPreName<UIToggle>(_transform.Find("gmType"), "Toggle", 1);
        for (int i = 0; i < _btns.Length; i++)
        {
            EventDelegate.Add(_btns[i].onClick, btnHandler);
        }

        _gmInput = _transform.Find("InputGM").GetComponent<UIInput>();
        _param1Input = _transform.Find("InputGMParam1").GetComponent<UIInput>();
        _param2Input = _transform.Find("InputGMParam2").GetComponent<UIInput>();
        // Enter in the command field sends; Enter in a parameter field saves it and drops focus;
        // any parameter edit rebuilds the command text.
        EventDelegate.Add(_gmInput.onSubmit, new EventDelegate.Callback(sendGMCode));
        EventDelegate.Add(_param1Input.onSubmit, new EventDelegate.Callback(outInputUI));
        EventDelegate.Add(_param2Input.onSubmit, new EventDelegate.Callback(outInputUI));
        EventDelegate.Add(_param1Input.onChange, new EventDelegate.Callback(changeGMCodeByParam));
        EventDelegate.Add(_param2Input.onChange, new EventDelegate.Callback(changeGMCodeByParam));
        _sendBtn = _transform.Find("sureBtn").GetComponent<UIButton>();
        EventDelegate.Add(_sendBtn.onClick, new EventDelegate.Callback(sendGMCode));

        _gmTwoItemPre = _transform.Find("twoStep/Scroll View/Grid/iconPre").gameObject;
        _gmTwoStepParent = _transform.Find("twoStep/Scroll View/Grid").gameObject;
        _gmTwoStepPanel = _transform.Find("twoStep").gameObject;
        // The picker template is moved out of its grid for the same reason as _itemPre.
        _gmTwoItemPre.transform.parent = _transform;
        _gmTwoItemPre.SetActive(false);
        _gmTwoStepPanel.SetActive(false);
        _gmTwoStepReturn = _transform.Find("twoStep/returnBtn").GetComponent<UIButton>();
        // The return button shares btnHandler, which tells it apart by UIButton.current.
        EventDelegate.Add(_gmTwoStepReturn.onClick, new EventDelegate.Callback(btnHandler));
    }

    private void showTowStep(GMCodeItem item)
    {
        // The picker for this operate type is already built, so it is only shown again.
        if (_curTwoType == item.config.operateType)
        {
            _gmTwoStepPanel.SetActive(true);
            return;
        }
        if(item.config.operateType == "0")
        {
            return;
        }
        // Rebuild the picker. Only type "1" creates cells, one per tank config; for any other
        // non-zero type the panel opens empty.
        NGUITools.DestroyChildren(_gmTwoStepParent.transform);
        _icons = new Dictionary<int, string>();
        _curTwoType = item.config.operateType;
        switch (_curTwoType)
        {
            case ("1"):
                TankConfig[] tankIcons = GameData.itn.cfg.getAllTankConfig();
                if (tankIcons == null || tankIcons.Length <= 0) return;

                for (int i = 0; i < tankIcons.Length; i++)
                {
                    GameObject go = NGUITools.AddChild(_gmTwoStepParent, _gmTwoItemPre);
                    GMCodeItemTwo itemtwo = new GMCodeItemTwo(go.transform);
                    // The sprite name is the config suffix joined to the tank's iconID, e.g.
                    // suffix "icon_" and iconID 3 give "icon_3".
                    itemtwo.updateByDate(tankIcons[i].id, item.config.suffix + tankIcons[i].iconID, tankIcons[i].name);
                    itemtwo.onClick = twoStepReturn;
                    go.SetActive(true);
                }
                break;
        }
        _gmTwoStepPanel.SetActive(true);
        _gmTwoStepParent.GetComponent<UIGrid>().repositionNow = true;
    }

    private void twoStepReturn(GMCodeItemTwo item)
    {
        // null comes from the return button and closes the picker without touching parameter 1.
        if (item != null)
        {
            _param1Input.value = item.id.ToString();
        }
        _gmTwoStepPanel.SetActive(false);
    }

    private void changeGMCodeByParam()
    {
        if(_cruGMGodeItem == null)
        {
            return;
        }
        // Rebuilt from scratch each time: e.g. gmCode "!addgold" with visible parameter 1 "100"
        // and hidden parameter 2 gives "!addgold 100".
        _gmInput.value = _cruGMGodeItem.config.gmCode;
        if(_param1Input.gameObject.activeSelf)
        {
            _gmInput.value += " " + _param1Input.value;
        }
        if(_param2Input.gameObject.activeSelf)
        {
            _gmInput.value += " " + _param2Input.value;
        }
        // saveDataToPrefs writes only when UIInput.current is a parameter field, so only edits
        // made in those fields are stored.
        saveDataToPrefs();
    }

    private string getGmCode()
    {
        string code = _gmInput.value.Split(' ')[0];
        return code;
    }

    private void btnHandler()
    {
        for (int i = 0; i < _btns.Length; i++)
        {
            // UIButton.current is the button that was clicked; e.g. the third button gives type 3,
            // which opens the config editor.
            if (_btns[i] == UIButton.current)
            {
                updateByType(i+1);
            }
        }
        if(UIButton.current == _gmTwoStepReturn)
        {
            twoStepReturn(null);
        }
    }

    public override void updateByModle(object initData)
    {
        // Each update of the window picks the starting tab from the game state.
        chectGameModel();
    }

    void Update()
    {
        // Shortcuts fire only while no input field has focus, so typing a parameter never triggers
        // a command. inputString holds every character typed this frame, so two keys in one frame
        // match no shortcut.
        if(Input.anyKeyDown && UIInput.selection == null)
        {
            string input = Input.inputString;
            if(!string.IsNullOrEmpty(input) && _GMCodeItemDic.ContainsKey(input))
            {
                simulationOnclick(_GMCodeItemDic[input]);
            }
        }
        // Tab moves focus from the command field to parameter 1, then to parameter 2, then back to
        // the command field, skipping hidden parameters; from the command field with parameter 1
        // hidden, focus stays where it is.
        if(Input.GetKeyUp(KeyCode.Tab) && UIInput.selection == _gmInput)
        {
            if(_param1Input.gameObject.activeSelf)
            {
                selectInput(_param1Input);
            }
            return;
        }
        else if(Input.GetKeyUp(KeyCode.Tab) && UIInput.selection == _param1Input)
        {
            if(_param2Input.gameObject.activeSelf)
            {
                selectInput(_param2Input);
            }
            else if(_gmInput.gameObject.activeSelf)
            {
                selectInput(_gmInput);
            }
            return;
        }
        else if(Input.GetKeyUp(KeyCode.Tab) && UIInput.selection == _param2Input)
        {
            if(_gmInput.gameObject.activeSelf)
            {
                selectInput(_gmInput);
            }
            return;
        }
        else if((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) )
        {
            if(Input.GetKeyDown(KeyCode.Return))
            {
                sendGMCode();
            }
            return;
        }
    }

    private void chectGameModel()
    {
        // While fighting, the second tab (type 2) is chosen, otherwise the first (type 1).
        // UIButton.current is set around Execute so that btnHandler recognises the button, then
        // reset to null.
        if(GameModeController.instance.curState == GAME_STATE.FIGHTING)
        {
            for (int i = 0; i < _togs.Length; i++)
            {
                _togs[i].value = (i == 1);
            }
            UIButton.current = _btns[1];
            EventDelegate.Execute(_btns[1].onClick);
            UIButton.current = null;
        }
        else
        {
            for (int i = 0; i < _togs.Length; i++)
            {
                _togs[i].value = (i == 0);
            }
            UIButton.current = _btns[0];
            EventDelegate.Execute(_btns[0].onClick);
            UIButton.current = null;
        }
    }

    private void updateByType(int gmType)
    {
        // Old rows are cleared for every type, including type 3.
        NGUITools.DestroyChildren(_gmShowParent.transform);
        if (gmType == 1 || gmType == 2)
        {
            // The indexer throws if the dictionary lacks the type key.
            List<gmConfig> configs = _gmconfigDic[gmType];
            _GMCodeItemDic = new Dictionary<string, GMCodeItem>();
            for (int i = 0; i < configs.Count; i++)
            {
                GameObject go = NGUITools.AddChild(_gmShowParent, _itemPre);
                GMCodeItem item = new GMCodeItem(go.transform);
                item.onClick = GMBtnOnClick;
                item.updateByGmConfig(configs[i]);
                go.SetActive(true);
                // When two configs share a keyboard string, the later one replaces the earlier one
                // in the shortcut map.
                _GMCodeItemDic[configs[i].keyboard] = item;
            }
        }

        // Type 3 closes this window by its prefab name and opens the config editor.
        if(gmType == 3)
        {
            UIManager.instance.closeWindow("pre_ui_gm_test_use");
            UIManager.instance.loadWindow("pre_ui_config_edtor");
        }
        _gmShowParent.GetComponent<UIGrid>().repositionNow = true;
    }

    private void GMBtnOnClick(GMCodeItem item)
    {
        // A second click on the same row counts as confirmation to send.
        bool isStepTwo = item == _cruGMGodeItem;
        _cruGMGodeItem = item;
        // The inputs are shown and their saved values loaded before the text is rebuilt, so the
        // command shows the remembered parameters.
        lockInput(item.config.count);
        changeGMCodeByParam();
        // Rows with a non-zero operate type only open the picker; they never send from here.
        if(item.config.operateType != "0")
        {
            showTowStep(item);
            return;
        }
        // With no parameters the command is sent at once. With parameters, the first click fills
        // the text and a second click on the same row sends it.
        if (item.config.count <= 0 || isStepTwo == true)
        {
            sendGMCode();
            return;
        }
        
    }

    private void selectInput(UIInput input)
    {
        if(input == null)
        {
            // null drops focus: the current field is deselected before selection is cleared.
            UIInput.selection.isSelected = false;
            UIInput.selection = input;
            return;
        }
        UIInput.selection = input;
        UIInput.selection.isSelected = true;
        // The whole text is selected so that typing replaces it.
        UIInput.selection.selectionStart = 0;
        UIInput.selection.selectionEnd = UIInput.selection.value.Length;
    }

    private void outInputUI()
    {
        saveDataToPrefs();
        // Dropping focus lets the keyboard shortcuts in Update work again.
        selectInput(null);
    }

    private void saveDataToPrefs()
    {
        if(UIInput.current == _param1Input)
        {
            // The key is the prefix plus the config id, e.g. id 12 gives "gmcodePrefs112".
            PlayerPrefs.SetString("gmcodePrefs1" + _cruGMGodeItem.config.id, _param1Input.value);
        }
        else if(UIInput.current == _param2Input)
        {
            PlayerPrefs.SetString("gmcodePrefs2" + _cruGMGodeItem.config.id, _param2Input.value);
        }
    }

    private void sendGMCode()
    {
        string code = _gmInput.value;
        if(string.IsNullOrEmpty(code))
        {
            MyLog.LogWarning("指令为空");
            return;
        }
        // Splitting on single spaces yields empty pieces for runs of spaces; skipping them
        // collapses "!add  5   3" to "!add 5 3".
        string[] strs = code.Split(' ');
        code = strs[0];
        for(int i = 1; i < strs.Length; i++)
        {
            if(string.IsNullOrEmpty(strs[i]))
            {
                continue;
            }
            code += " " + strs[i];
        }
        if (!string.IsNullOrEmpty(code))
        {
            string sendStr = null;
            // Only text that starts with an ASCII or full-width exclamation mark is sent; the mark
            // is stripped, so "!add 5" sends "add 5". Other text is ignored.
            if (code[0].ToString() == "!" || code[0].ToString() == "！")
            {
                sendStr = code.Substring(1);
                NetManager.instance.sendProtoParamsByLoading(651u, false, sendStr);
                ToolTipManager.instance.showNormalMes("发送 GM指令: " + sendStr);
                Debug.Log(sendStr);
            }
        }
    }

    private void lockInput(int count)
    {
        // Both inputs are first made active. A count of 0 then hides both, 1 shows parameter 1
        // only, and 2 or more shows both.
        releaseInput();
        _param2Input.gameObject.SetActive(count >= 2);
        _param1Input.gameObject.SetActive(count >= 1);
        if (_param1Input.gameObject.activeSelf)
        {
            // Saved values are stored per config id; the default is empty.
            _param1Input.value = PlayerPrefs.GetString("gmcodePrefs1" + _cruGMGodeItem.config.id, string.Empty);
        }
        if (_param2Input.gameObject.activeSelf)
        {
            _param2Input.value = PlayerPrefs.GetString("gmcodePrefs2" + _cruGMGodeItem.config.id, string.Empty);
        }
    }

    private void releaseInput()
    {
        _param1Input.gameObject.SetActive(true);
        _param2Input.gameObject.SetActive(true);
    }

    private string checkGMCode()
    {
        return _gmInput.value;
    }

    /// <summary>
    /// A shortcut goes through the same onClick as a real click, so a second press also sends.
    /// </summary>
    private void simulationOnclick(GMCodeItem item)
    {
        if(item.onClick != null)
        {
            item.onClick(item);
        }
    }
    /// <summary>
    /// One command row. Its label reads "(key)desc", e.g. keyboard "1" with desc "add gold" gives
    /// "(1)add gold", and a button click passes the row to onClick.
    /// </summary>
    public class GMCodeItem
    {
        public delegate void onClickHandle(GMCodeItem item);
        public onClickHandle onClick = null;
        public Transform transf;
        private UIButton _btn;
        private UILabel _message;
        public gmConfig config;

        public GMCodeItem(Transform tr)
        {
            transf = tr;
            _btn = transf.Find("btn").GetComponent<UIButton>();
            EventDelegate.Add(_btn.onClick, new EventDelegate.Callback(btnOnClick));
            _message = transf.Find("message").GetComponent<UILabel>();
        }

        public void updateByGmConfig(gmConfig config)
        {
            this.config = config;
            this._message.text = "(" + config.keyboard + ")" + config.desc;
        }

        
        private void btnOnClick()
        {
            if (onClick != null)
            {
                onClick(this);
            }
        }

    }

    /// <summary>
    /// One picker cell for a tank. The button's normal sprite is the icon name, one label shows the
    /// id and the other the tank name; twoStepReturn reads id.
    /// </summary>
    public class GMCodeItemTwo
    {
        public delegate void onClickHandle(GMCodeItemTwo item);
        public onClickHandle onClick = null;
        public Transform transf;
        private UIButton _btn;
        private UILabel _message;
        private UILabel _tankName;
        public int id;

        public GMCodeItemTwo(Transform tr)
        {
            transf = tr;
            _btn = transf.Find("btn").GetComponent<UIButton>();
            EventDelegate.Add(_btn.onClick, new EventDelegate.Callback(btnOnClick));
            _message = transf.Find("message").GetComponent<UILabel>();
            _tankName = transf.Find("name").GetComponent<UILabel>();
        }

        public void updateByDate(int id,string iconName,string tankName)
        {
            this.id = id;
            this._message.text = id + "";
            _btn.normalSprite = iconName;
            _tankName.text = tankName;
        }

        private void btnOnClick()
        {
            if (onClick != null)
            {
                onClick(this);
            }
        }
    }

    #region 车队release
    /// <summary>
    /// Builds a tank display model. Each load call passes ResManager a callback that stores an
    /// instantiated part in a static field. modelBind reads those fields, so it binds only parts
    /// whose callbacks have run by then. All these fields are shared by every call.
    /// </summary>
    public class GameTankeFactory
    {
        private static Transform dollTransform;
        private static Transform cheshenTransform;
        private static Transform paotaTransform;
        private static Transform tankeFlagTransform;
        private static Transform tankeFlagNumberTransform;
        private static TankConfig _config;
        /// <summary>
        /// flag 1 to 3 picks flag models 01 to 03; any larger flag uses model 04 and adds a number
        /// model.
        /// </summary>
        public static GameObject getGameObjectById(int tankeId, int dollSkinId, int flag)
        {
            _config = GameData.itn.cfg.getTankConfigByID(tankeId);
            if(_config == null)
            {
                return null;
            }
            // The root is returned even when modelBind stops early for a missing part.
            GameObject go = new GameObject();
            loadDoll(dollSkinId);
            loadPaoTa(tankeId);
            loadCheShen(tankeId);
            loadTankeFlag(flag);
            if(flag > 3)
            {
                loadTankeFlagNumber(flag);
            }
            modelBind(go.transform);
            // Clearing the statics keeps the next call from reusing this call's parts or config.
            dollTransform = null;
            cheshenTransform = null;
            paotaTransform = null;
            _config = null;
            tankeFlagTransform = null;
            tankeFlagNumberTransform = null;
            return go;
        }

        private static void modelBind(Transform parent)
        {
            // Binding stops at the first missing part after a warning, and the root stays empty.
            if(dollTransform == null)
            {
                MyLog.LogWarning("驾驶员模型不存在");
                return;
            }
            if (cheshenTransform == null)
            {
                MyLog.LogWarning("车身模型不存在");
                return;
            }
            if (paotaTransform == null)
            {
                MyLog.LogWarning("炮塔模型不存在");
                return;
            }
            if (tankeFlagTransform == null)
            {
                MyLog.LogWarning("旗帜模型不存在");
                return;
            }

            // The hull goes under the root, the turret at the hull's "Bip01 R Hand" bone, and the
            // driver and flag at "DollPoint"; the flag gets a fixed offset and turn.
            cheshenTransform.parent = parent;
            Transform paoHolder = TransformUtil.GetTransform(cheshenTransform, "Bip01 R Hand");
            paotaTransform.parent = paoHolder;
            paotaTransform.localPosition = Vector3.zero;

            Transform dollHolder = TransformUtil.GetTransform(cheshenTransform, "DollPoint");
            dollTransform.parent = dollHolder;
            dollTransform.localPosition = Vector3.zero;

            // Turns on the driver Animator's "isVictory" parameter.
            dollTransform.GetComponent<Animator>().SetBool("isVictory", true);
            tankeFlagTransform.parent = dollHolder;
            tankeFlagTransform.localPosition = new Vector3(0, 0.55f, 0.75f);
            tankeFlagTransform.localEulerAngles = new Vector3(0, 90f, 0f);
            if(tankeFlagNumberTransform != null)
            {
                // The number model sits at the flag's "Bone019/flag" child with reset local
                // transform.
                tankeFlagNumberTransform.parent = tankeFlagTransform.Find("Bone019/flag");
                tankeFlagNumberTransform.localPosition = Vector3.zero;
                tankeFlagNumberTransform.localScale = Vector3.one;
                tankeFlagNumberTransform.localEulerAngles = Vector3.zero;
            }
        }

        private static void loadDoll(int dollSkinId)
        {
            // Skin 0 falls back to 10, giving "model_tank_doll10"; skin 7 gives
            // "model_tank_doll7".
            string dollName = "model_tank_doll" + (dollSkinId == 0 ? 10 : dollSkinId);
            ResManager.instance.load(dollName, new ResManager.LoadFinish(loadedDoll));
        }

        private static void loadPaoTa(int tankeId)
        {
            // The name comes from _config, which getGameObjectById sets first; turret uses
            // tankMdole[1] and hull tankMdole[0].
            string paotaName = "model_tank_paota" + _config.tankMdole[1];
            ResManager.instance.load(paotaName, new ResManager.LoadFinish(loadedPaoTa));
        }

        private static void loadCheShen(int tankeId)
        {
            string cheshen = "model_tank_cheshen" + _config.tankMdole[0];
            ResManager.instance.load(cheshen, new ResManager.LoadFinish(loadedChenShen));
        }

        private static void loadedDoll(object res, object info)
        {
            GameObject goRes = res as GameObject;
            dollTransform = null;
            if (goRes == null)
            {
                return;
            }
            dollTransform = GameObject.Instantiate<GameObject>(goRes).transform;
            dollTransform.localScale = Vector3.one;
        }

        private static void loadedPaoTa(object res, object info)
        {
            GameObject goRes = res as GameObject;
            paotaTransform = null;
            if (goRes == null)
            {
                return;
            }
            paotaTransform = GameObject.Instantiate<GameObject>(goRes).transform;
        }

        private static void loadedChenShen(object res, object info)
        {
            GameObject goRes = res as GameObject;
            cheshenTransform = null;
            if (goRes == null)
            {
                return;
            }
            cheshenTransform = GameObject.Instantiate<GameObject>(goRes).transform;
            // Hull scale is the role config's modelScale on all three axes.
            cheshenTransform.localScale = Vector3.one * GameData.itn.mp.role.roleConfig.modelScale;
        }

        private static void loadTankeFlag(int index)
        {
            // Index 2 gives "model_flag_02"; 5 gives "model_flag_04".
            string name = "model_flag_0" + (index > 3 ? 4 : index).ToString();
            ResManager.instance.load(name, new ResManager.LoadFinish(loadTankeFlag));
        }

        /// <summary>
        /// Same name as the loader above; the LoadFinish delegate binds to this (object, object)
        /// overload.
        /// </summary>
        private static void loadTankeFlag(object res, object info)
        {
            GameObject goRes = res as GameObject;
            tankeFlagTransform = null;
            if (goRes == null)
            {
                return;
            }
            tankeFlagTransform = GameObject.Instantiate<GameObject>(goRes).transform;
        }

        private static void loadTankeFlagNumber(int index)
        {
            // Padded to two digits: 5 gives "model_no_05", 12 gives "model_no_12".
            string mName = index < 10 ? "0" + index : index.ToString();
            ResManager.instance.load("model_no_" + mName, new ResManager.LoadFinish(loadTankeFlagNumber));
        }

        private static void loadTankeFlagNumber(object res, object info)
        {
            GameObject goRes = res as GameObject;
            tankeFlagNumberTransform = null;
            if (goRes == null)
            {
                return;
            }
            tankeFlagNumberTransform = GameObject.Instantiate<GameObject>(goRes).transform;
        }
    }

    #endregion
}
