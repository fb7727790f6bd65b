using UnityEngine;

/// <summary>
/// Like UIEventListener, but a click hands back the item the listener was got for instead of the
/// clicked object.
/// </summary>
public class YYItemClickListener : MonoBehaviour
{
    public delegate void VoidDelegate(object item);

    public VoidDelegate onClick;
    public object item;

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(item);
        }
    }

    public static YYItemClickListener Get(GameObject go, object item)
    {
        YYItemClickListener listener = go.GetComponent<YYItemClickListener>();
        if (listener == null)
        {
            listener = go.AddComponent<YYItemClickListener>();
        }
        listener.item = item;
        return listener;
    }
}
