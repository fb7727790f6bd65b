/*
 * Adds a runtime-loaded component to this GameObject: init takes the cached Assembly for TextName,
 * or loads one named by the text of the TextName asset from ResManager and caches it, then adds
 * the type called TextName. Awake sets HotTest.tt to 2 and runs init.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;


public class HotScriptMono : MonoBehaviour {
    public string TextName;

	public static int tt = 0;
    public Dictionary<string, Assembly> _assemb = new Dictionary<string, Assembly>();

    private void Awake()
    {
		HotTest.tt = 2;
        init();
    }

    [ContextMenu("init")]
    public void init()
    {
        if (string.IsNullOrEmpty(TextName))
        {
            return;
        }

        Assembly assm = null;
        if (_assemb.ContainsKey(TextName))
        {
            assm = _assemb[TextName];
        }

        if (assm == null)
        {
            TextAsset txtAsset = ResManager.instance.getRes(TextName) as TextAsset;
            string txt = txtAsset == null ? null : txtAsset.text;
            if (txt == null)
            {
                return;
            }
            assm = Assembly.Load(txt);
            _assemb[TextName] = assm;
        }

        if (assm == null)
        {
            return;
        }
        // GetType needs the full type name, namespace included.
        var t = assm.GetType(TextName);
        this.gameObject.AddComponent(t);
    }
}
