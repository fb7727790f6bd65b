using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Login window of the editor and desktop path (no SDK login): the server list is fetched from
/// gameInfo.svrUrl, the player picks a server and types an account, and login goes to the chosen
/// server through LoginControl. The last server and account are kept in PlayerPrefs.
/// </summary>
public class LoginUI : WindowBase
{
    private UILabel _svrName;
    private UIButton _svrBtn;
    private GameObject _svrList;
    private UIGrid _svrGrid;
    private GameObject _svrItemPre;
    private UIInput _account;
    private UIButton _loginBtn;
    private UILabel _mes;
    private List<SvrData> _svrDatas;
    private int _curSelect;

    public override void initComponent()
    {
        base.initComponent();
        _svrName = _transform.Find("svrBtn/svrName").GetComponent<UILabel>();
        _svrBtn = _transform.Find("svrBtn").GetComponent<UIButton>();
        _svrList = _transform.Find("svrList").gameObject;
        _svrGrid = _transform.Find("svrList/svrGrid").GetComponent<UIGrid>();
        _svrItemPre = _transform.Find("svrList/svrGrid/svrItem").gameObject;
        // The template leaves the grid so the grid holds only real entries.
        _svrItemPre.transform.parent = _svrList.transform;
        _svrItemPre.SetActive(false);
        _account = _transform.Find("account").GetComponent<UIInput>();
        _loginBtn = _transform.Find("loginBtn").GetComponent<UIButton>();
        _mes = _transform.Find("mes").GetComponent<UILabel>();

        EventDelegate.Add(_svrBtn.onClick, btnClickHandler);
        EventDelegate.Add(_loginBtn.onClick, btnClickHandler);
        EventDelegate.Add(_account.onSubmit, login);
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        _svrList.SetActive(false);
        _account.value = PlayerPrefs.GetString("account", string.Empty);
        if (_svrDatas == null)
        {
            _mes.text = "获取服务器列表中";
            _svrName.text = string.Empty;
            ResManager.instance.loadSimple(GameResUpdateMan.instance.gameInfo.svrUrl, loadedSvrList, null, null);
        }
    }

    /// <summary>
    /// The saved server is chosen if it is still listed, otherwise the last entry.
    /// </summary>
    private void loadedSvrList(WWW www, object info)
    {
        if (!string.IsNullOrEmpty(www.error))
        {
            _mes.text = "获取服务器列表失败";
            return;
        }
        _svrDatas = JsonMapper.ToObject<List<SvrData>>(www.text);
        // The servers that need a newer app are dropped, by PreLoading's rule and app version.
        string apkVersion = Application.isEditor ? "10.0.0.0" : FNSdk.Instance().getCurApkVersion();
        _svrDatas.RemoveAll(s => PreLoading.compareVersion(apkVersion, s.apkversion) < 0);
        if (_svrDatas.Count <= 0)
        {
            _svrDatas = null;
            _mes.text = "获取服务器列表失败";
            return;
        }
        _mes.text = string.Empty;
        _curSelect = PlayerPrefs.GetInt("lastSvr", _svrDatas[_svrDatas.Count - 1].sID);
        if (getSvrData(_curSelect) == null)
        {
            _curSelect = _svrDatas[_svrDatas.Count - 1].sID;
        }
        updateCurSvr();

        TransformUtil.destroyAllChild(_svrGrid.transform);
        for (int i = 0; i < _svrDatas.Count; i++)
        {
            GameObject svrItem = NGUITools.AddChild(_svrGrid.gameObject, _svrItemPre);
            svrItem.name = "svr" + _svrDatas[i].sID;
            svrItem.SetActive(true);
            svrItem.transform.Find("name").GetComponent<UILabel>().text = _svrDatas[i].sName;
            EventDelegate.Add(svrItem.GetComponent<UIButton>().onClick, svrClick);
        }
        _svrGrid.repositionNow = true;
    }

    private SvrData getSvrData(int id)
    {
        for (int i = 0; i < _svrDatas.Count; i++)
        {
            if (_svrDatas[i].sID == id)
            {
                return _svrDatas[i];
            }
        }
        return null;
    }

    private void updateCurSvr()
    {
        _svrName.text = getSvrData(_curSelect).sName;
    }

    /// <summary>
    /// The entry's name carries its server id.
    /// </summary>
    private void svrClick()
    {
        _curSelect = System.Convert.ToInt32(UIButton.current.name.Substring(3));
        updateCurSvr();
        _svrList.SetActive(false);
    }

    private void btnClickHandler()
    {
        if (UIButton.current == _svrBtn)
        {
            if (_svrDatas != null)
            {
                _svrList.SetActive(!_svrList.activeSelf);
            }
        }
        else if (UIButton.current == _loginBtn)
        {
            login();
        }
    }

    /// <summary>
    /// The account stands in for the SDK user id on this path. Nothing is sent until the list has
    /// loaded and an account is typed.
    /// </summary>
    private void login()
    {
        string account = _account.value.Trim();
        if (_svrDatas == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(account))
        {
            _mes.text = "请输入账号";
            return;
        }
        GameData.itn.svrData = getSvrData(_curSelect);
        GameData.itn.mp.sdkUserInfo.uid = account;
        GameData.itn.mp.sdkUserInfo.uName = account;
        PlayerPrefs.SetString("account", account);
        PlayerPrefs.SetInt("lastSvr", GameData.itn.svrData.sID);
        NetManager.instance.setLoginIP(GameData.itn.svrData.sIP, GameData.itn.svrData.port);
        LoginControl.instance.selectedSvr = true;
        _mes.text = "登录服务器中";
        LoginControl.instance.sendLogin();
    }
}
