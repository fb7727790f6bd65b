/*
 * Presents one row of a player's recent battle statistics. The constructor caches the row's labels
 * and sprite by child name. updateByData then writes one Proto_MSG_PLAYER_BATTLE_INFO_count record
 * into them, and a click hands the row itself to onClick.
 */
using UnityEngine;
using AutoProtoClass;
public class RecordIcon
{
    public delegate void IconClick(RecordIcon icon);
    /// <summary>
    /// 点击事件回调
    /// </summary>
    public IconClick onClick;
    /// <summary>
    /// 本身节点
    /// </summary>
    public Transform tform;
    /// <summary>
    /// 如果需要用UIEventListener则赋值，否则外部来创建
    /// </summary>
    public UIEventListener listener;
    UIEventListener _recordListener;
    UILabel _useName;
    UISprite _useSkin;
    UILabel _sortRank;
    UILabel _engageMen;
    UILabel _kills;
    UILabel _multiKillInOne;
    UILabel _death;
    UILabel _endScore;

    public RecordIcon(Transform tf)
    {
        // A null transform leaves tform and every widget unset, so updateByData then writes
        // nothing.
        if (tf == null)
        {
            return;
        }

        tform = tf;

        //判断非空的顺口就不写了
        _useName = TransformUtil.tryGetCompoent<UILabel>(tf, "rName");
        _useSkin = TransformUtil.tryGetCompoent<UISprite>(tf, "skin");
        _sortRank = TransformUtil.tryGetCompoent<UILabel>(tf, "rank");
        _engageMen = TransformUtil.tryGetCompoent<UILabel>(tf, "engageCount");
        _kills = TransformUtil.tryGetCompoent<UILabel>(tf, "kill");
        _multiKillInOne = TransformUtil.tryGetCompoent<UILabel>(tf, "mutiKill");
        _death = TransformUtil.tryGetCompoent<UILabel>(tf, "death");
        _endScore = TransformUtil.tryGetCompoent<UILabel>(tf, "endScore");
        // A row that carries a UIEventListener gets its click wired to onClick.
        listener = tf.GetComponent<UIEventListener>();
        if (listener != null)
        {
            listener.onClick = OnClick;
        }
    }
    /// <summary>
    /// 根据每一个信息来更新
    /// </summary>
    /// <param name="once">Once.</param>
    public void updateByData(Proto_MSG_PLAYER_BATTLE_INFO_count once)
    {
        // Each widget is written only if it was found, so a row prefab may leave out any of them.
        if (_useName) _useName.text = once.name;
        if (_useSkin)
        {
            string topt = once.face;
            // Appending an empty string turns a null face into an empty string before it is passed
            // on.
            IconMananger.instance.updatePlayerFaceIcon(_useSkin, topt + "", true);
        }

        // Each stat becomes text by string concatenation, so a value of 3 shows as "3".
        if (_sortRank) _sortRank.text = once.recent_rank + "";
        if (_engageMen) _engageMen.text = once.recnet_num + "";
        if (_kills) _kills.text = once.recent_kill + "";
        if (_multiKillInOne) _multiKillInOne.text = once.recent_multi_kill + "";
        if (_death) _death.text = once.recent_die + "";
        if (_endScore) _endScore.text = once.recent_socre + "";
    }
    /// <summary>
    /// Matches the UIEventListener signature; the GameObject argument is ignored and the row itself
    /// is passed on.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }
}
