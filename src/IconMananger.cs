using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets the icons of players, ranks, tanks, skins and rewards on the sprites it is given. Sprite
/// names: faces "icon_role_" + face id, sex "icon_sex_" + sex, tanks "tank_" + TankConfig.iconID,
/// lock states "pic_lock_" + state (0, owned, hides the lock), battle face frames
/// "pic_touxiangkuang1" for the own team and "pic_touxiangkuang2" for the others. Icons from
/// another atlas (loadIcon) are set once the atlas prefab is loaded; update applies them.
/// </summary>
public class IconMananger
{
    static IconMananger _instance;

    public static IconMananger instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new IconMananger();
            }
            return _instance;
        }
    }

    class IconLoad
    {
        public UISprite sprite;
        public string atlasName;
        public string spriteName;
    }

    /// <summary>
    /// Atlas prefabs the reward and element icons come from.
    /// </summary>
    static string[] _iconAtlasNames = new string[] { "pre_ui_atlas2" };

    Dictionary<string, UIAtlas> _atlasDic = new Dictionary<string, UIAtlas>();
    List<IconLoad> _waitLoads = new List<IconLoad>();

    public void initAtlas()
    {
        for (int i = 0; i < _iconAtlasNames.Length; i++)
        {
            loadAtlas(_iconAtlasNames[i]);
        }
    }

    void loadAtlas(string atlasName)
    {
        if (_atlasDic.ContainsKey(atlasName))
        {
            return;
        }
        _atlasDic[atlasName] = null;
        ResManager.instance.load(atlasName, loadedAtlas, atlasName);
    }

    void loadedAtlas(object asset, object param)
    {
        GameObject go = asset as GameObject;
        _atlasDic[(string)param] = go == null ? null : go.GetComponent<UIAtlas>();
    }

    /// <summary>
    /// Gives the sprites waiting for an atlas their icon once the atlas is there.
    /// </summary>
    public void update()
    {
        for (int i = _waitLoads.Count - 1; i >= 0; i--)
        {
            IconLoad load = _waitLoads[i];
            UIAtlas atlas = _atlasDic[load.atlasName];
            if (atlas != null)
            {
                _waitLoads.RemoveAt(i);
                if (load.sprite != null)
                {
                    load.sprite.atlas = atlas;
                    load.sprite.spriteName = load.spriteName;
                }
            }
        }
    }

    public void loadIcon(UISprite sprite, string atlasName, string spriteName)
    {
        if (sprite == null)
        {
            return;
        }
        for (int i = _waitLoads.Count - 1; i >= 0; i--)
        {
            if (_waitLoads[i].sprite == sprite)
            {
                _waitLoads.RemoveAt(i);
            }
        }
        loadAtlas(atlasName);
        UIAtlas atlas = _atlasDic[atlasName];
        if (atlas != null)
        {
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
        }
        else
        {
            _waitLoads.Add(new IconLoad() { sprite = sprite, atlasName = atlasName, spriteName = spriteName });
        }
    }

    public void updateCommon(UISprite sprite, string spriteName)
    {
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }

    /// <summary>
    /// faceUrl is a face id, or the address of a photo; a photo is not drawn, so with showDefault
    /// the sprite shows face 1 instead of keeping its sprite.
    /// </summary>
    public void updatePlayerFaceIcon(UISprite sprite, string faceUrl, bool showDefault)
    {
        int face;
        if (int.TryParse(faceUrl, out face))
        {
            updateCommon(sprite, "icon_role_" + face);
        }
        else if (showDefault)
        {
            updateCommon(sprite, "icon_role_1");
        }
    }

    /// <summary>
    /// The face of a role; pictureId (the chosen photo) is not drawn, so the face id is shown.
    /// </summary>
    public void updateRoleIcon(UISprite sprite, string face, int pictureId)
    {
        updatePlayerFaceIcon(sprite, face, true);
    }

    public void updateRoleSex(UISprite sprite, int sex)
    {
        updateCommon(sprite, "icon_sex_" + sex);
    }

    /// <summary>
    /// The military rank name for a score (ConfigData.getMilitaryRankConfigByScore).
    /// </summary>
    public void updateRoleLv(UILabel label, int score)
    {
        if (label != null)
        {
            label.text = GameData.itn.cfg.getMilitaryRankConfigByScore(score).rank;
        }
    }

    /// <summary>
    /// Fills the technical rank widget under tf (see TechnicalRankItem) with rank id.
    /// </summary>
    public void updateTechnicalRank(Transform tf, int id)
    {
        if (tf == null)
        {
            return;
        }
        TechnicalRankItem item = new TechnicalRankItem();
        item.initUI(tf);
        item.updateData(GameData.itn.cfg.getTechnicalRankConfigByid(id));
    }

    public void updateTankIcon(UISprite sprite, TankConfig config)
    {
        if (config != null)
        {
            updateCommon(sprite, "tank_" + config.iconID);
        }
    }

    public void updateSkin(UISprite sprite, string iconName)
    {
        updateCommon(sprite, iconName);
    }

    /// <summary>
    /// state 0: owned, no lock; 1: locked; 2: not owned but can be made.
    /// </summary>
    public void updateLockIcon(UISprite sprite, int state)
    {
        if (sprite == null)
        {
            return;
        }
        sprite.gameObject.SetActive(state != 0);
        sprite.spriteName = "pic_lock_" + state;
    }

    /// <summary>
    /// The icon of reward id of Goods flag type (GoodsFactory).
    /// </summary>
    public void updateRewardIcon(UISprite sprite, int type, int id)
    {
        Goods goods = GoodsFactory.createGood(type, id);
        if (goods != null && goods.iconName != null)
        {
            updateCommon(sprite, goods.iconName);
        }
    }

    /// <summary>
    /// The frame of a battle player's face: one for the own team, one for the others.
    /// </summary>
    public void updateWarefareFaceFrame(UISprite sprite, int oid)
    {
        updateCommon(sprite, TeamDungeonController.instance.isMeTeamOid(oid) ? "pic_touxiangkuang1" : "pic_touxiangkuang2");
    }
}
