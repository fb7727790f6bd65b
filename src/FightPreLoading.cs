/*
 * 战斗场景
 */
using UnityEngine;

public class FIghtPreLoading : MonoBehaviour 
{
	private UILabel mes;
	private TweenProgressBar bar;
	public GameObject bgObj;
    
    private Animator _tankAnimator;
    private Transform[] _bgList;

    private UILabel _versionMes;
    private UISprite _loadingLogo;

	void Awake()
	{
        // The components looked up here are optional; updateUI checks them before use.
        mes = TransformUtil.tryGetCompoent<UILabel>(transform,"loadingObj/loadingMes");
		bar = TransformUtil.tryGetCompoent<TweenProgressBar>(transform,"loadingObj/loadingBar");
        _versionMes = TransformUtil.tryGetCompoent<UILabel>(transform, "versionObj/versionMes");
        bgObj = transform.Find("bgObj").gameObject;
        _tankAnimator = TransformUtil.tryGetCompoent<Animator>(transform, "loadingObj/Tank2_2");
	}

    private void showBg(int idx){
        for (int i = 0; i < _bgList.Length; i++)
        {
            // Only the child at idx stays active.
            _bgList[i].gameObject.SetActive(i == idx);
        }
    }

    public void updateUI()
    {
        if (bar)
        {
            // The bar animates from 0.9 to 1.
            bar.from = 0.9f;
            bar.to = 1f;
            bar.resetToPlay();
        }

        CommonConfig c = GameData.itn.cfg.getCommonConfig (10);
        if(c!=null && bar!=null)
        {
			// Common config entry 10 holds tips separated by commas; one is shown at random.
			string[] mess = c.p4.Split(',');
            mes.text = CollectionUtil.getRandomItem<string>(mess);
        }

        if (_versionMes) {
            _versionMes.text = FNSdk.Instance().getCurApkVersion();
        }
    }

    // 渠道定制logo
    public void updateLogo(){
        _loadingLogo = TransformUtil.tryGetCompoent<UISprite>(transform, "bgObj/Logo");
        // The channel-specific logo is used only when the SDK reports that channel and the sprite
        // exists.
        if (FNSdk.Instance().isZZSDK() && _loadingLogo) {
            _loadingLogo.spriteName = "pic_Logo_Loading_2";
        }
    }
}
