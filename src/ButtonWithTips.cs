/*
 * Wraps a button's "applyNum" child, a tip marker that starts hidden and is shown or hidden on
 * demand, and plays any particle system on the marker when it is shown. Only the UIButton
 * constructor sets tipBtn; the Transform constructor leaves it null.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class ButtonWithTips
{
    private UIButton _btn;
    private Transform _tips;
    public ButtonWithTips(UIButton btn)
    {
        _btn = btn;
        _tips = btn.transform.Find("applyNum");
        _tips.gameObject.SetActive(false);
    }
    public ButtonWithTips(Transform btn)
    {
        _tips = btn.Find("applyNum");
        _tips.gameObject.SetActive(false);
    }
    public UIButton tipBtn
    {
        get
        {
            return _btn;
        }
    }
    /// <summary>
    /// Returns true when _tips is null, so a missing marker reads as shown.
    /// </summary>
    public bool activeSelf
    {
        get
        {
            if (_tips != null)
            {
                return _tips.gameObject.activeSelf;
            }
            return true;
        }
    }
    public void setShowState(bool state)
    {
        if (state)
        {
            _tips.gameObject.SetActive(true);
            var particleSystem= _tips.GetComponent<ParticleSystem>();
            if (particleSystem!=null)
            {
                particleSystem.Play();
            }
           
        }
        else
        {
            _tips.gameObject.SetActive(false);
        }
    }
    public void hide()
    {
    }
}
