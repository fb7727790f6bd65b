/*
 * Second step of team creation: the player picks one of five flag logos, then a background colour
 * and a logo colour from two colour grids, and the three choices are packed into one integer.
 * refreshInfo resets the logo to the middle choice and rebuilds both colour grids. The arrow
 * buttons step _iconId and redraw the flag, and the colour items' click callbacks tint the two
 * flag sprites. The create and back buttons only switch panels through WarTeamManager, and
 * WarTeamCreatePanel3 reads the choice back through getCreateInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class WarTeamCreatePanel2 : UIItemBase,IWarSystemPanel {
    /// <summary>
    /// Logo index, kept between 1 and 5 by the arrow handlers. The two colour ids stay 0 until a
    /// colour item is clicked, and refreshInfo never resets them.
    /// </summary>
    private int _iconId;
    private int _bgColorId;
    private int _logoColorId;
    private GameObject _createBtn;
    private GameObject _leftBtn;
    private GameObject _rightBtn;
    private GameObject _backBtn;
    private UISprite _logoSprite;
    private UISprite _bgSprite;
    private GameObject _bgItem;
    private UIGrid _bgGrid;
    private GameObject _logoItem;
    private UIGrid _logoGrid;
    private List<ColorItem> _bgItems;
    private List<ColorItem> _logoItems;

      public WarTeamManager WarTeamManager;

    public WarTeamCreatePanel2(WarTeamManager WarTeamMan) {
        WarTeamManager = WarTeamMan;
    }

    protected override void initUI() {
        _bgItems = new List<ColorItem>();
        _logoItems = new List<ColorItem>();
        _createBtn=transform.FindChild("CreateWarTeamBtn").gameObject;
        _leftBtn = transform.FindChild("LeftBtn").gameObject;
        _rightBtn = transform.FindChild("RightBtn").gameObject;
        _backBtn = transform.FindChild("BackBtn").gameObject;
        _bgSprite = transform.FindChild("Sprite/TeamFlagIconBg").GetComponent<UISprite>();
        _logoSprite = transform.FindChild("Sprite/TeamFlagIconLogo").GetComponent<UISprite>();
        _bgItem = transform.FindChild("BgItem").gameObject;
        _bgGrid = transform.FindChild("ScrollViewBg/Grid").GetComponent<UIGrid>();
        _logoItem = transform.FindChild("LogoItem").gameObject;
        _logoGrid = transform.FindChild("ScrollViewLogo/Grid").GetComponent<UIGrid>();
    }

    protected override void initEvent() {
        UIEventListener.Get(_createBtn).onClick=onCreateBtnClick;
        UIEventListener.Get(_leftBtn).onClick=onLeftBtnClick;
        UIEventListener.Get(_rightBtn).onClick=onRightBtnClick;
        UIEventListener.Get(_backBtn).onClick = onBackBtnClick;
    }

    void onCreateBtnClick(GameObject gameObject) {
        WarTeamManager.SwitchPanel(WarTeamManager.WarTeamInfo.WarTeamCreatePanel3, null);
    }

    void onLeftBtnClick(GameObject gameObject)
    {
        // The lower bound 1 matches refreshBtnActive, which hides this arrow once 1 is reached.
        if (_iconId > 1)
        {
            _iconId--;
            refreshWarTeamFlag();
            refreshBtnActive();
        }
    }
    void onRightBtnClick(GameObject gameObject)
    {
        if (_iconId <5)
        {
            _iconId++;
            refreshWarTeamFlag();
            refreshBtnActive();
        }
    }
    void onBackBtnClick(GameObject gameObject) {
        WarTeamManager.SwitchPanel(WarTeamManager.WarTeamInfo.WarTeamCreatePanel1, null);
    }

    /// <summary>
    /// Hides an arrow at its end of the 1 to 5 range. For example, at 5 only the left arrow stays
    /// visible.
    /// </summary>
    void refreshBtnActive() {
        _rightBtn.SetActive(_iconId != 5);
        _leftBtn.SetActive(_iconId!=1);
    }



    void refreshWarTeamFlag() {
        // Only the logo sprite changes with _iconId; for example, id 4 picks the sprite whose name
        // ends in 4. The background sprite is only recoloured.
        _logoSprite.spriteName = string.Format("pic_zhanduia{0}", _iconId);
    }

 
    public void refreshInfo(object sender)
    {
        // Each opening starts from logo 3, the middle of the range, so both arrows are shown.
        _iconId = 3;
        refreshBtnActive();
        refreshWarTeamFlag();

        // The loop below indexes _bgItems up to the colour count, so this call must leave at least
        // that many items.
        UIUtil.CreateItemByCount(WarTeamIconColorUtil.bgColorList.Count, _bgItems, _bgGrid.gameObject, _bgItem, onBgColorItemClick, null);
        for (int i = 0; i < WarTeamIconColorUtil.bgColorList.Count; i++)
        {
           
            // Zero-padded names sort alphabetically in numeric order, e.g. 02 before 10.
            _bgItems[i].transform.name = i.ToString("D2");
            // The index becomes the item's id, which onBgColorItemClick copies into _bgColorId.
            _bgItems[i].setData(WarTeamIconColorUtil.bgColorList[i],i);
        }
        _bgGrid.repositionNow=true;

        UIUtil.CreateItemByCount(WarTeamIconColorUtil.logoColorList.Count, _logoItems, _logoGrid.gameObject, _logoItem, onLogoColorItemClick, null);
        for (int i = 0; i < WarTeamIconColorUtil.logoColorList.Count; i++) {
            
            _logoItems[i].transform.name = i.ToString("D2");
            _logoItems[i].setData(WarTeamIconColorUtil.logoColorList[i],i);
        }
        _logoGrid.repositionNow = true;
    }

    void onBgColorItemClick(object sender) {
        // sender is the clicked ColorItem. Its id is saved and its colour is applied to the flag
        // background.
        ColorItem _item = sender as ColorItem;
        _bgColorId = _item.id;
        _bgSprite.color=_item.color;
    }

    void onLogoColorItemClick(object sender)
    {
        ColorItem _item = sender as ColorItem;
        _logoColorId = _item.id;
        _logoSprite.color = _item.color;
    }

    public int getCreateInfo() {
        // Concatenates the decimal forms of the three values and parses the result. For example,
        // icon 3, background 2 and logo 5 give 325, which WarTeamCreatePanel3 sends as icon_id.
        int _value = int.Parse(string.Format("{0}{1}{2}", _iconId, _bgColorId, _logoColorId));
        return _value;
    }

    public void addEvent()
    {
     
    }


    public void removeEvent()
    {
       
    }

    /// <summary>
    /// Grid entry that holds one colour swatch and its index in the source colour list.
    /// </summary>
    public class ColorItem : UIItemBase {
        private UISprite _colorIcon;
        public int id;
        public Color color;

        protected override void initUI()
        {
            _colorIcon = transform.FindChild("ColorIcon").GetComponent<UISprite>();
        }

        public void setData(Color color,int id) {
            this.id = id;
            this.color = color;
            _colorIcon.color = color;
        }



    }
}
