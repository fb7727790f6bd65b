/*
 * Manages the HP bar layer of the battle HUD and hands out pooled exp objects placed under it.
 */
using UnityEngine;

public class FightUIActorHpBar
{
    private GameObject _hpBarLayer;
    private GameObject _roleExpParent;

    public FightUIActorHpBar(Transform tf)
    {
        _hpBarLayer = tf.Find("hpBarLayer").gameObject;

        _roleExpParent = _hpBarLayer.transform.Find("exp").gameObject;
        // Moved up to the layer's parent so cleanHpBarLyaer, which destroys the layer's children,
        // keeps the template.
        _roleExpParent.transform.parent = _hpBarLayer.transform.parent;
        _roleExpParent.gameObject.SetActive(false);
    }

    public GameObject addExpGameobj()
	{
        var obj = PoolObjManager.getGameObj(_roleExpParent , _hpBarLayer, "pre_ui_fight_ui_exp");
        return obj;
	}

    public void cleanHpBarLyaer()
    {
        TransformUtil.destroyAllChild(_hpBarLayer.transform);
    }
}
