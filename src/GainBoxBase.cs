/*
 * Base for a popup with an OK button: init binds it to a transform, showData stores a one-shot OK
 * callback and passes the data to updateByData, and a click runs that callback once. init has to
 * come before showData, since the click wiring and updateByData both use the stored transform.
 */
using UnityEngine;

public class GainBoxBase
{
    protected Transform _transform;

    protected object _data;

    protected UIPanel _panel;

    protected SimpleDelegate.ObjDelegate _okClick;
    protected object _param;

    public GainBoxBase()
    {

    }

    public Transform transform
    {
        get
        {
            return _transform;
        }
    }

    public object data
    {
        get
        {
            return _data;
        }
    }

    public UIPanel panel
    {
        get
        {
            return _panel;
        }
    }

    public virtual void init(Transform transformIn)
    {
        _transform = transformIn;
        _panel = _transform.GetComponent<UIPanel>();
        // Requires a child named okBtn carrying a UIButton; the handler is added each time init
        // runs.
        EventDelegate.Add(_transform.Find("okBtn").GetComponent<UIButton>().onClick, sureHandler);
    }

    public virtual void topOrBottomUI(bool isTop)
    {

    }

    private void sureHandler()
    {
        // The callback and its parameter are cleared before the call, so a second click does
        // nothing and a callback that calls showData again keeps its new handler.
        SimpleDelegate.ObjDelegate okClick = _okClick;
        object param = _param;
        _okClick = null;
        _param = null;
        if (okClick!=null)
        {
            okClick(param);
        }
    }

    public void showData(object dataIn, SimpleDelegate.ObjDelegate clickHandler, object param = null)
    {
        _okClick = clickHandler;
        _param = param;
        updateByData(dataIn);
    }


    protected virtual void updateByData(object data)
    {
        // Moves an optional effect child onto the UI3D layer and restarts its particle system each
        // time data is shown.
        Transform t = _transform.Find("effect");
        if (t)
        {
            NGUITools.SetLayer(t.gameObject, LayerMask.NameToLayer("UI3D"));
            UIUtil.addAlwayLayer(t.transform, LayerMask.NameToLayer("UI3D"));
            if(t.GetComponent<ParticleSystem>())
            {
                t.GetComponent<ParticleSystem>().Play();
            }
        }

    }
}
