/*
 * Drives one rank display built on an existing UI node. initUI looks up optional children by name.
 * updateData then shows either the rank, with its icon, name, level and stars, or the no-rank
 * placeholder, and updateExp fills the progress bar toward the next rank. Every child may be
 * missing, so each use is guarded. initUI must run before the other two methods, and updateExp
 * relies on the config set by updateData.
 */
using UnityEngine;

public class TechnicalRankItem {

    public TechnicalRankConfig config;
    private GameObject notechnicalRank;
    private GameObject starObj;
    private Transform[] starSubs;
    private UISprite icon;
    private UILabel name;
    private UILabel lv;
    private UIProgressBar expBar;
    public Transform mTransform;

    public TechnicalRankItem()
    {

    }

    public void initUI(Transform parent) {
        mTransform = parent;
        notechnicalRank = TransformUtil.tryGetGameObject(mTransform, "noTechnicalRank");
        starObj = TransformUtil.tryGetGameObject(mTransform, "star");
        if (starObj != null) {
            // Collects the children of the star node whose names start with star, in the order the
            // helper returns them.
            starSubs = TransformUtil.getChildsByPreName(starObj.transform, "star");
        }
        icon = TransformUtil.tryGetCompoent<UISprite>(mTransform, "icon");
        name = TransformUtil.tryGetCompoent<UILabel>(mTransform, "name");
        lv = TransformUtil.tryGetCompoent<UILabel>(mTransform, "lv");
        expBar = TransformUtil.tryGetCompoent<UIProgressBar>(mTransform, "expBar");
    }

    /// <summary>
    /// A null config hides every rank part and shows the placeholder. Any other config does the
    /// reverse, then fills in the fields.
    /// </summary>
    public void updateData(TechnicalRankConfig config)
    {
        this.config = config;
        if (config == null)
        {
            if (starObj)
                starObj.SetActive(false);
            if (icon)
                icon.gameObject.SetActive(false);
            if (name)
                name.gameObject.SetActive(false);
            if (lv)
                lv.gameObject.SetActive(false);
            if (expBar)
                expBar.gameObject.SetActive(false);
            if (notechnicalRank)
                notechnicalRank.SetActive(true);
        }
        else
        {
            if (starObj)
                starObj.SetActive(true);
            if (icon)
                icon.gameObject.SetActive(true);
            if (name)
                name.gameObject.SetActive(true);
            if (lv)
                lv.gameObject.SetActive(true);
            if (expBar)
                expBar.gameObject.SetActive(true);
            if (notechnicalRank)
                notechnicalRank.SetActive(false);

            if (icon)
                icon.spriteName = config.iconName;
            if (name)
                name.text = config.name;
            int starSum = config.starSum;
            int showStar = config.showStar;
            if (starSubs != null)
            {
                // Up to five stars are handled: the first starSum are shown, and among those the
                // first showStar have their bg child active. For example, starSum 4 and showStar 2
                // show stars 0 to 3, with bg on for 0 and 1. This needs at least five star
                // children.
                for (int i = 0; i < 5; i++)
                {
                    starSubs[i].gameObject.SetActive(i < starSum);
                }
                for (int i = 0; i < starSum; i++)
                {
                    starSubs[i].Find("bg").gameObject.SetActive(i < showStar);
                }
            }
            if (lv)
                lv.text = "Lv." + config.id;
        }
    }

    public void updateExp(int curStar)
    {
        if (expBar)
        {
            // Progress runs from this rank's star threshold to the next rank's. With thresholds 10
            // and 20 and curStar 15, the bar shows (15-10)/(20-10) = 0.5. With no next config, the
            // bar is full.
            TechnicalRankConfig nextConfig = GameData.itn.cfg.getTechnicalRankConfigByid(config.id + 1);
            if (nextConfig == null)
            {
                expBar.value = 1f;
            }
            else
            {
                expBar.value = ((float)(curStar - config.star))/(nextConfig.star - config.star);
            }
        }
    }



}
