/*
 * Pop-up that announces a newly obtained skin: update fills in the skin's name and icon, plays a
 * sound and shows a particle effect. The effect asset is loaded on first use and replayed on later
 * calls. Either button re-requests the skin list and hides the pop-up, and clear destroys the
 * loaded effect.
 */
using UnityEngine;
using XLua;
using AutoProtoClass;

[Hotfix]
public class GetSkinUI : UIItemBase
{
	private UILabel _message;
	private UILabel _name;
	private UISprite _icon;
	private UIButton _closeBtn;
	private UIButton _goEquipBtn;

	private GameObject _effect;
	private Transform _effectParent;
     
    
	private ParticleSystem _particle;

    public GetSkinUI()
	{
	}

	protected override void initUI()
	{
		base.initUI();
		_message = transform.Find("skin/message").GetComponent<UILabel>();
		_name = transform.Find("skin/name").GetComponent<UILabel>();
		_icon = transform.Find("skin/icon").GetComponent<UISprite>();
		_closeBtn = transform.Find("closeBtn").GetComponent<UIButton>();
		_goEquipBtn = transform.Find("goEquipBtn").GetComponent<UIButton>();
        _effectParent = transform.Find("effectParent");
		// Starts hidden until something shows it.
		SetActive(false);

	}
    
	
    protected override void initEvent()
	{
		base.initEvent();
		EventDelegate.Add(_closeBtn.onClick, btnhandler);
		EventDelegate.Add(_goEquipBtn.onClick, btnhandler);
		
	}

	/// <summary>
	/// Both buttons send message 501 and hide the pop-up; only the equip button also dispatches
	/// makesytem_to_skin with the value 3.
	/// </summary>
	void btnhandler(){
		if (UIButton.current == _closeBtn) {
			NetManager.instance.sendProto(501, new Proto_MSG_SKIN_GET_LIST(), true);
			SetActive(false);
		} else {
			NetManager.instance.sendProto(501, new Proto_MSG_SKIN_GET_LIST(), true);
			SetActive(false);
			MvcEventDispatcher.instance.dispatch(new EventSimpleParam("makesytem_to_skin",3));	
		}
		
	}
	public void update(SkinConfig skinConig){
		_name.text = skinConig.goodsName;
		_icon.spriteName = skinConig.iconName;
		// The effect is loaded once; later calls reuse that instance and just restart its particle
		// system.
		if (_effect == null) {
			ResManager.instance.load("Suihua_UI",loadEffectFinishi,null,null,null,true);
		} else if( _particle !=null){
            _particle.Play();
        }
		SoundController.instance.playUI("sound_gift");
	}

	void loadEffectFinishi(object asset, object param){
		var pre = asset as GameObject;
		// The _effect check keeps a second completed load from creating a duplicate instance, and
		// the local transform is reset so the effect sits at the parent's origin.
		if (pre != null && _effect == null) {
			_effect = GameObject.Instantiate(pre);
			_effect.transform.parent = _effectParent;
			_effect.transform.localEulerAngles = Vector3.zero;
			_effect.transform.localPosition = Vector3.zero;
			_effect.transform.localScale = Vector3.one;
			_particle = _effectParent.GetComponentInChildren<ParticleSystem>();
			if(_particle !=null){
				_particle.Play();
			}
		}
	}

	public void clear(){
		if (_effect != null) {
			GameObject.Destroy (_effect,0.1f);
		}
	}
}
