/*
 * Builds a scrolling list of the tanks a player may pick: type 0, weapon level 1 and a tree above
 * 0. FightUITankSelect wraps the view and hides the whole panel when any item is clicked. initUI
 * must run before updateByModel, and cleanUI destroys the items so the next update rebuilds them.
 */
using System.Collections.Generic;
using UnityEngine;
using static SimpleDelegate;

public class FightUITankSelect
{
	private FightUITankSelectView _tankSelectView;

	public Transform mTransfrom;

	public FightUITankSelect ()
	{
	}

	public void initUI (Transform tf)
	{
		mTransfrom = tf;
		_tankSelectView = new FightUITankSelectView ();
		_tankSelectView.initUI (tf);
	}

	public void updateByModel ()
	{
		_tankSelectView.updateByModel ();
		// Click handlers are assigned after the view refreshes, because that refresh may create
		// new items.
		for (int i = 0; i < _tankSelectView._itemList.Count; i++) {
			_tankSelectView._itemList [i].onClick = itemClick;
		}
	}

	private void itemClick (TankItem tItem)
	{
		mTransfrom.gameObject.SetActive (false);
	}

	public void cleanUI ()
	{
		_tankSelectView.cleanUI ();
	}

}

public class FightUITankSelectView
{

	Transform mTransform;

	UIScrollView view;
	UIGrid grid;
	GameObject item;
	public List<TankItem> _itemList = new List<TankItem> ();

	public FightUITankSelectView ()
	{
	}

	public void initUI (Transform tf)
	{
		mTransform = tf;
		view = tf.Find ("view").GetComponent<UIScrollView> ();
		grid = tf.Find ("view/grid").GetComponent<UIGrid> ();
		item = tf.Find ("view/grid/-item").gameObject;

		// The template is moved out of the grid and hidden so it is not laid out as a row.
		item.transform.parent = view.transform.parent;
		item.SetActive (false);
	}

	public void updateByModel ()
	{

		var gdata = GameData.itn.cfg;
		List<TankConfig> tList = new List<TankConfig>();
		var tkarr=gdata.getAllTankConfig();
		for (int i = 0; i < tkarr.Length; i++) {
			//坦克类型是0,武器等级是1,树的类型大于0的才能选
			if(tkarr[i].tankType==0&&tkarr[i].weaponLv==1&&tkarr[i].tankTree>0){
				tList.Add(tkarr[i]);
			}
		}

		UIUtil.CreateItemByCount<TankItem> (tList.Count, _itemList, grid.gameObject, item, null, null);

		// The list is indexed up to tList.Count, so it must hold at least that many items after
		// the helper call.
		for (int i = 0; i < tList.Count; i++) {
			_itemList [i].updateUI (tList [i]);
		}

		// The grid repositions first, and then the scroll view returns to its start to fit the new
		// content.
		grid.repositionNow=true;
		view.ResetPosition ();
	}

	public void cleanUI ()
	{
		for (int i = 0; i < _itemList.Count; i++) {
			if (_itemList[i] != null && _itemList [i].gameObject != null) {
				GameObject.Destroy (_itemList [i].gameObject);
			}
		}
		// Clearing the list after destroying the objects prevents the next build from reusing
		// destroyed items.
		_itemList.Clear ();
	}
}
