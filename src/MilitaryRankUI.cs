/*
 * Window that shows progress towards the next technical rank from a RoleInfoData. The current rank
 * config is looked up by star count and the next one by the current id plus 1. If there is no next
 * rank, only the left icon is shown, centred, with a full bar and "1/1". Otherwise both icons are
 * shown side by side and the bar shows the stars gained within the current rank.
 */
using UnityEngine;

public class MilitaryRankUI : WindowBase
{
	private Transform left;
	private Transform right;
	private UIProgressBar _bar;
	private UILabel _barLabel;


	public MilitaryRankUI()
	{

	}

	public override void initComponent ()
	{
		base.initComponent ();
		left = transform.Find ("left");
		right =transform.Find ("right");
		// Both halves stay hidden until updateInfo decides the layout.
		left.gameObject.SetActive (false);
		right.gameObject.SetActive (false);
		_bar = transform.Find ("bar").GetComponent<UIProgressBar>();
		_barLabel = _bar.transform.Find ("message").GetComponent<UILabel>();
	}

	public override void updateByModle (object initData)
	{
		base.updateByModle (initData);
		if(initData is RoleInfoUI.RoleInfoData)
		{
			updateInfo(initData as RoleInfoUI.RoleInfoData);
		}
	}

	public void updateInfo(RoleInfoUI.RoleInfoData data)
	{
		TechnicalRankConfig cur = GameData.itn.cfg.getTechnicalRankConfigByStar (data.technicalRankStar);
		TechnicalRankConfig next = GameData.itn.cfg.getTechnicalRankConfigByid (cur.id + 1);

		if(next==null)
		{

			right.gameObject.SetActive(false);
			left.transform.localPosition = new Vector3(0,36,0);
			left.gameObject.SetActive(true);
			IconMananger.instance.updateTechnicalRank (left.Find ("technicalRank"), data.technicalRankID);

			_bar.value = 1f;
			_barLabel.text = "1/1";
			return;
		}
		right.gameObject.SetActive (true);
		left.gameObject.SetActive (true);
		left.transform.localPosition = new Vector3(-250,36,0);
		right.transform.localPosition = new Vector3(250,36,0);

		IconMananger.instance.updateTechnicalRank(left.Find("technicalRank"), data.technicalRankID);
		// The next rank's icon uses id plus 1, which matches the cur.id + 1 lookup of the next
		// config.
		IconMananger.instance.updateTechnicalRank(right.Find("technicalRank"), data.technicalRankID+1);

		// The bar divides in float so the fraction is kept. For example, with 17 stars, cur.star
		// 15 and next.star 20, the bar is 2/5 = 0.4 and the label reads "2/5".
		_bar.value = (float)(data.technicalRankStar - cur.star)/(float)(next.star-cur.star);
		_barLabel.text = string.Format("{0}/{1}", data.technicalRankStar - cur.star, next.star-cur.star);


	}
}
