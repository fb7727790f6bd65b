/*
 * Requests each named resource from ResManager on Awake or Start and handles each result in
 * loadedRes. Prefabs are instantiated at this object's position and rotation, either as children
 * or, with replace set, as siblings that take this object's place. Textures go to a UITexture on
 * the same object. Each beginLoad resets the finished count.
 */
using UnityEngine;

public class LoadResObj : MonoBehaviour {

    public string[] resNames;

    public bool loadOnAwake=true;

    public bool replace;

    public bool loadOnStart;

    /// <summary>
    /// Counts finished names, including empty entries counted up front; allLoaded compares it with
    /// resNames.Length.
    /// </summary>
    private int _loadedNum;

    public bool allLoaded {
        get {
            return _loadedNum >= resNames.Length;
        }
    }

    void Awake()
    {
        // Both fields are cached before beginLoad runs because loadedRes reads them.
        _mtransform = this.transform;
        _mGameObject = gameObject;
        if (loadOnAwake)
        {
            beginLoad();
        }
    }

    void Start()
    {
        if (loadOnStart)
        {
            beginLoad();
        }
    }

    [ContextMenu("beginload")]
    public void beginLoad()
    {
        // Empty names count as done at once. For {"a", "", "b"} the count starts at 1, and
        // allLoaded turns true once the two real callbacks bring it to 3.
        _loadedNum = 0;
        for (int i = 0; i < resNames.Length; i++)
        {
            if (string.IsNullOrEmpty(resNames[i])) _loadedNum++;
        }
        for (int i = 0; i < resNames.Length; i++)
        {
            if (string.IsNullOrEmpty(resNames[i])) continue;
            ResManager.instance.load(resNames[i], loadedRes,null,null,null,true);
        }
    }

    void loadedRes(object res, object info)
    {
        // Counted before the null check, so a failed load still advances allLoaded.
        _loadedNum++;
        if (res == null) return;
        if (res is GameObject)
        {
            GameObject resObj = res as GameObject;
            if (resObj != null)
            {
                GameObject newobj = GameObject.Instantiate(resObj) as GameObject;
                newobj.transform.position = _mtransform.position;
                newobj.transform.rotation = _mtransform.rotation;

                if (replace)
                {
                    newobj.transform.parent = _mtransform.parent;
                    // The old object is destroyed only on the callback that completes the count,
                    // and only when that result is a GameObject.
                    if (_loadedNum >= resNames.Length)
                    {
                        GameObject.Destroy(gameObject);
                    }
                }
                else
                {
                    newobj.transform.parent = _mtransform;
                }
            }
        }
        else if (res is Texture)
        {
            Texture tex = res as Texture;
            if (tex != null)
            {
                UITexture uitex = _mGameObject.GetComponent<UITexture>();
                if (uitex != null)
                {
                    uitex.mainTexture = res as Texture;
                }
            }
        }
    }

    private Transform _mtransform;
    private GameObject _mGameObject;
}
