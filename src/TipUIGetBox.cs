/*
 * Shows a popup for a box granted by a MSG_MAKE_GIVES message: a loaded box model, a message
 * chosen by the grant reason and whether the box slots are full, and an unlock button. Closing it
 * or pressing unlock flies the box toward the main UI's new-box slot with a position tween; unlock
 * then starts research on that slot before closing. The popup also closes when an enter_dungeon
 * event is dispatched.
 */
using UnityEngine;
using AutoProtoClass;

public class TipUIGetBox : MonoBehaviour
{
    private TweenPosition _baoxiangtn;
    private TweenScale _baoxiangtn2;
    private GameObject _baoxiangPre;
    private UIButton _unlockBtn;
    private GameObject _bg;
    private UIButton _shiled;
    private UILabel _message;
    private Transform _transform;

    private GameObjVisualLoadSimple _boxObj;

    /// <summary>
    /// Must run before updateByCMD; the position tween's start is captured from the box's layout
    /// position here.
    /// </summary>
    public void initComponent()
    {
        _transform = transform;
        _baoxiangtn = _transform.Find("baoxiangtn").GetComponent<TweenPosition>();
        _baoxiangtn2 = _transform.Find("baoxiangtn").GetComponent<TweenScale>();
        _baoxiangPre = _transform.Find("baoxiangtn/baoxiangPre").gameObject;
        _unlockBtn = _transform.Find("unlockBtn").GetComponent<UIButton>();
        _bg = _transform.Find("bg").gameObject;
        _shiled = _transform.Find("bg/shiled").GetComponent<UIButton>();
        _message = _transform.Find("message").GetComponent<UILabel>();
        _baoxiangtn.from = _baoxiangtn.transform.localPosition;

        EventDelegate.Add(_unlockBtn.onClick, btnClickHandler);
        EventDelegate.Add(_shiled.onClick, btnClickHandler);

        gameObject.SetActive(false);

        MvcEventDispatcher.instance.addEventListener("enter_dungeon", enterFight, false);
    }

    void enterFight(EventBase eb)
    {
        closeSelf();
    }

    public void updateByCMD(ProtoDataClass pdata, bool isFull)
    {
        // Nothing is shown while a team dungeon runs.
        if (TeamDungeonController.instance.isRuning)
        {
            return;
        }
        gameObject.SetActive(true);
        Proto_MSG_MAKE_GIVES d = pdata as Proto_MSG_MAKE_GIVES;

        if (_boxObj != null)
        {
            _boxObj.destroyEff();
        }

        TransformUtil.destroyAllChild(_baoxiangPre.transform);
        // The position tween is rewound to its start and disabled so the box stays in place until
        // playBoxIn, while the scale tween plays forward from the beginning.
        _baoxiangtn.PlayForward();
        _baoxiangtn.ResetToBeginning();

        _baoxiangtn2.PlayForward();
        _baoxiangtn2.resetToPlay();
        _baoxiangtn.enabled = false;
        setPlayActive(false);
        // Reason 1 hides the popup without a message; reasons 4 and 6 name the match that earned
        // the box, and isFull switches every text to the no-room variant.
        if (d.reason == 1)
        {
            gameObject.SetActive(false); return;
        }
        else if (d.reason == 4)
        {
            _message.text = isFull ? "恭喜您在一场大乱斗中获得MVP，但由于您的科技包位置已满，无法获得新的科技包！" : "恭喜您在一场大乱斗中获得MVP，并得到一个新的科技包~";
        }
        else if (d.reason == 6)
        {
            _message.text = isFull ? "恭喜您在一场5V5战斗中获得胜利，但由于您的科技包位置已满，无法获得新的科技包！" : "恭喜您在一场5V5战斗中获得胜利，并得到一个新的科技包~";
        }
        else
        {
            _message.text = isFull ? "恭喜得到一个新的科技包,但由于您的科技包位置已满，无法获得新的科技包！" : "恭喜得到一个新的科技包~";
        }


        // The model comes from the box config of the first granted entry.
        BoxConfig bc = GameData.itn.cfg.getBoxConfigByid(d.count[0].id);

        string res = bc.boxModelName;

        _boxObj = new GameObjVisualLoadSimple(res, _baoxiangPre.transform);
        _boxObj.effParent = _baoxiangPre.transform;
        _boxObj.effLocalEuler = Vector3.zero;
        _boxObj.effLocalPosition = Vector3.zero;
        _boxObj.effLocalScale = Vector3.one;
        _boxObj.effObjActive = true;
        _boxObj.beginLoadRes();
        // This lookup needs the instance created by beginLoadRes to sit under _baoxiangPre with
        // the resource name when the call returns.
        _baoxiangPre.transform.Find(res).Find("effect").gameObject.SetActive(false);
        // The unlock button stays hidden when a box is already being researched or there is no
        // room.
        if (BoxSystemManager.instance.haveResearchBox() || isFull)
        {
            _unlockBtn.gameObject.SetActive(false);
        }

        if (!isFull)
        {
            UIManager.instance.mainUI.baoxiangUI.setNewBoxLookEmpty(true);
        }
    }

    void btnClickHandler()
    {
        if (UIButton.current == _unlockBtn)
        {
            playBoxIn(true);
        }
        else if (UIButton.current == _shiled)
        {
            // With full slots the background closes at once instead of flying the box.
            if (BoxSystemManager.instance.isFull)
            {
                closeSelf();
            }
            else
            {
                playBoxIn(false);
            }
        }
    }

    private void playBoxIn(bool startResearch)
    {
        setPlayActive(true);
        // The slot's world position is turned into the tween parent's local space so the position
        // tween ends on the main UI slot.
        Vector3 v = _baoxiangtn.transform.parent.InverseTransformPoint(UIManager.instance.mainUI.baoxiangUI.getNewBaoxiangPos());
        _baoxiangtn.to = v;
        _baoxiangtn.resetToPlay();
        _baoxiangtn2.PlayReverse();

        if (startResearch)
        {
            // Finish callbacks are replaced, so each play keeps only one callback.
            _baoxiangtn.SetOnFinished(this.startResearch);
        }
        else
        {
            _baoxiangtn.SetOnFinished(closeSelf);
        }
    }

    private void startResearch()
    {
        BoxSystemManager.instance.startReserch(BoxSystemManager.instance.NewBaoxiangIdx);
        closeSelf();
    }

    private void setPlayActive(bool isPlayBox)
    {
        _unlockBtn.gameObject.SetActive(!isPlayBox);
        _bg.gameObject.SetActive(!isPlayBox);
    }

    /// <summary>
    /// Undoes setNewBoxLookEmpty(true) from updateByCMD before hiding.
    /// </summary>
    private void closeSelf()
    {
        UIManager.instance.mainUI.baoxiangUI.setNewBoxLookEmpty(false);
        gameObject.SetActive(false);
    }
}
