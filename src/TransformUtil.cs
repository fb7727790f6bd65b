using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lookups and settings on Transform trees. "PreName" lookups find children named prefix + number:
/// with a start index of 0 or more the numbers run up from it until a child is missing
/// ("star0", "star1", ...); with a negative start every direct child whose name begins with the
/// prefix is taken, in child order. "Format" lookups do the same with string.Format(format, number).
/// The "Revert" lookups walk the whole tree, self first, including inactive objects.
/// </summary>
public static class TransformUtil
{
    static Transform _tmpTF;

    /// <summary>
    /// A spare transform for position arithmetic; it is kept across scene loads.
    /// </summary>
    public static Transform tmpTF
    {
        get
        {
            if (_tmpTF == null)
            {
                GameObject go = new GameObject("TransformUtil_tmpTF");
                Object.DontDestroyOnLoad(go);
                _tmpTF = go.transform;
            }
            return _tmpTF;
        }
    }

    /// <summary>
    /// The component T on the object at path under tf, or null when tf, the object or the
    /// component is missing.
    /// </summary>
    public static T tryGetCompoent<T>(this Transform tf, string path) where T : Component
    {
        if (tf == null)
        {
            return null;
        }
        Transform t = tf.Find(path);
        return t == null ? null : t.GetComponent<T>();
    }

    public static GameObject tryGetGameObject(Transform tf, string path)
    {
        if (tf == null)
        {
            return null;
        }
        Transform t = tf.Find(path);
        return t == null ? null : t.gameObject;
    }

    /// <summary>
    /// tf.Find(path); with deep set, a path not found directly is searched for under every
    /// descendant.
    /// </summary>
    public static Transform FindChild(Transform tf, string path, bool deep = false)
    {
        Transform t = tf.Find(path);
        if (t != null || !deep)
        {
            return t;
        }
        for (int i = 0; i < tf.childCount; i++)
        {
            t = FindChild(tf.GetChild(i), path, true);
            if (t != null)
            {
                return t;
            }
        }
        return null;
    }

    public static T FindChildComponent<T>(Transform tf, string path, bool deep = false) where T : Component
    {
        Transform t = FindChild(tf, path, deep);
        return t == null ? null : t.GetComponent<T>();
    }

    /// <summary>
    /// The first descendant named name, searched depth first (bones sit deep in a model).
    /// </summary>
    public static Transform GetTransform(this Transform tf, string name)
    {
        for (int i = 0; i < tf.childCount; i++)
        {
            Transform child = tf.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform t = GetTransform(child, name);
            if (t != null)
            {
                return t;
            }
        }
        return null;
    }

    public static void destroyAllChild(this Transform tf)
    {
        for (int i = tf.childCount - 1; i >= 0; i--)
        {
            GameObject go = tf.GetChild(i).gameObject;
            go.transform.parent = null;
            Object.Destroy(go);
        }
    }

    public static Transform[] getChildsByPreName(Transform tf, string preName, int beginIdx = 0)
    {
        List<Transform> list = new List<Transform>();
        if (beginIdx < 0)
        {
            for (int i = 0; i < tf.childCount; i++)
            {
                if (tf.GetChild(i).name.StartsWith(preName))
                {
                    list.Add(tf.GetChild(i));
                }
            }
            return list.ToArray();
        }
        return getChildsByPreNameFormat(tf, preName + "{0}", beginIdx);
    }

    public static Transform[] getChildsByPreNameFormat(Transform tf, string format, int beginIdx)
    {
        List<Transform> list = new List<Transform>();
        for (int i = beginIdx; ; i++)
        {
            Transform t = tf.Find(string.Format(format, i));
            if (t == null)
            {
                break;
            }
            list.Add(t);
        }
        return list.ToArray();
    }

    public static T[] getChildComponentByPreName<T>(this Transform tf, string preName, int beginIdx = 0) where T : Component
    {
        return getComponents<T>(getChildsByPreName(tf, preName, beginIdx));
    }

    public static T[] getChildsComponentByPreNameFormat<T>(Transform tf, string format, int beginIdx) where T : Component
    {
        return getComponents<T>(getChildsByPreNameFormat(tf, format, beginIdx));
    }

    static T[] getComponents<T>(Transform[] tfs) where T : Component
    {
        T[] arr = new T[tfs.Length];
        for (int i = 0; i < tfs.Length; i++)
        {
            arr[i] = tfs[i].GetComponent<T>();
        }
        return arr;
    }

    static void collectComponents<T>(Transform tf, List<T> list) where T : Component
    {
        list.AddRange(tf.GetComponents<T>());
        for (int i = 0; i < tf.childCount; i++)
        {
            collectComponents(tf.GetChild(i), list);
        }
    }

    public static List<T> getComponentsInChildrenAndSelfRevert<T>(this Transform tf) where T : Component
    {
        List<T> list = new List<T>();
        collectComponents(tf, list);
        return list;
    }

    public static T getComponentInChildAndSelfRevert<T>(Transform tf) where T : Component
    {
        T com = tf.GetComponent<T>();
        for (int i = 0; com == null && i < tf.childCount; i++)
        {
            com = getComponentInChildAndSelfRevert<T>(tf.GetChild(i));
        }
        return com;
    }

    public static T[] getComponentsInChild<T>(Transform tf) where T : Component
    {
        return getComponentsInChildrenAndSelfRevert<T>(tf).ToArray();
    }

    /// <summary>
    /// Adds the components of tf and everything under it to list, which is made when null.
    /// </summary>
    public static void getAllChildComponent<T>(Transform tf, ref List<T> list) where T : Component
    {
        if (list == null)
        {
            list = new List<T>();
        }
        collectComponents(tf, list);
    }

    public static void getAllChildComponentDo<T>(Transform tf, SimpleDelegate.TDelegate<T, object> func, object param) where T : Component
    {
        List<T> list = getComponentsInChildrenAndSelfRevert<T>(tf);
        for (int i = 0; i < list.Count; i++)
        {
            func(list[i], param);
        }
    }

    public static T getComponentAddIfNone<T>(GameObject go, bool warnIfAdd = false) where T : Component
    {
        T com = go.GetComponent<T>();
        if (com == null)
        {
            if (warnIfAdd)
            {
                MyLog.LogWarning(go.name + " has no " + typeof(T).Name + ", added");
            }
            com = go.AddComponent<T>();
        }
        return com;
    }

    public static void setActives(bool active, params Component[] coms)
    {
        for (int i = 0; i < coms.Length; i++)
        {
            if (coms[i] != null)
            {
                coms[i].gameObject.SetActive(active);
            }
        }
    }

    public static void setActives<T>(Dictionary<T, GameObject> dic, bool active)
    {
        foreach (GameObject go in dic.Values)
        {
            if (go != null)
            {
                go.SetActive(active);
            }
        }
    }

    public static void setComponentsActive(bool active, params Component[] coms)
    {
        setActives(active, coms);
    }

    /// <summary>
    /// Puts child under parent with the local position, rotation and scale reset.
    /// </summary>
    public static void changeUIParent(Transform child, Transform parent)
    {
        child.parent = parent;
        resetDefaultPos(child);
    }

    public static void resetDefaultPos(Transform tf)
    {
        tf.localPosition = Vector3.zero;
        tf.localRotation = Quaternion.identity;
        tf.localScale = Vector3.one;
    }

    public static bool isAllParentAndSelfActive(Transform tf)
    {
        for (Transform t = tf; t != null; t = t.parent)
        {
            if (!t.gameObject.activeSelf)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The names from under root down to tf joined by '/', as Transform.Find takes them; empty for
    /// root itself.
    /// </summary>
    public static string getObjPath(Transform tf, Transform root)
    {
        string path = string.Empty;
        for (Transform t = tf; t != null && t != root; t = t.parent)
        {
            path = path.Length == 0 ? t.name : t.name + "/" + path;
        }
        return path;
    }

    /// <summary>
    /// Copies the timing and the from/to positions of src onto dst.
    /// </summary>
    public static void copyTween(TweenPosition src, TweenPosition dst)
    {
        dst.from = src.from;
        dst.to = src.to;
        dst.duration = src.duration;
        dst.delay = src.delay;
        dst.style = src.style;
        dst.animationCurve = src.animationCurve;
    }

    public static void playAnimator(Animator animator, string stateName)
    {
        if (animator != null && animator.isActiveAndEnabled)
        {
            animator.Play(stateName);
        }
    }

    public static void playParticleSimple(GameObject go)
    {
        ParticleSystem[] ps = go.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < ps.Length; i++)
        {
            ps[i].Play();
        }
    }

    /// <summary>
    /// Takes a copy of pre from the pool, plays it at pos and gives it back after time seconds.
    /// </summary>
    public static GameObject playPoolEffect(GameObject pre, Vector3 pos, float time)
    {
        GameObject go = PoolObjManager.getGameObj(pre);
        if (go == null)
        {
            return null;
        }
        go.transform.position = pos;
        playParticleSimple(go);
        PoolObjManager.recyleObjDelay(go, time);
        return go;
    }

    /// <summary>
    /// True when p lies inside the quadrilateral a-b-c-d (either winding) on the XZ plane.
    /// </summary>
    public static bool isINRect(Vector3 p, Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        float c1 = crossXZ(a, b, p);
        float c2 = crossXZ(b, c, p);
        float c3 = crossXZ(c, d, p);
        float c4 = crossXZ(d, a, p);
        return (c1 >= 0 && c2 >= 0 && c3 >= 0 && c4 >= 0) || (c1 <= 0 && c2 <= 0 && c3 <= 0 && c4 <= 0);
    }

    static float crossXZ(Vector3 a, Vector3 b, Vector3 p)
    {
        return (b.x - a.x) * (p.z - a.z) - (b.z - a.z) * (p.x - a.x);
    }

    /// <summary>
    /// The Y euler angle (degrees) that faces along (x, z): 0 is +Z, 90 is +X.
    /// </summary>
    public static float calEulerByXY(float x, float z)
    {
        return (float)(System.Math.Atan2(x, z) * 180 / System.Math.PI);
    }

    /// <summary>
    /// The angle brought into [0, 360).
    /// </summary>
    public static float clam360(float euler)
    {
        euler %= 360;
        if (euler < 0)
        {
            euler += 360;
        }
        return euler;
    }

    public static Vector3 float3toVector3(float[] arr)
    {
        return new Vector3(arr[0], arr[1], arr[2]);
    }

    /// <summary>
    /// The nearest point on the navigation mesh. The scenes carry no navigation mesh, so the point
    /// is the position itself.
    /// </summary>
    public static Vector3 getNearMeshPos(Vector3 pos)
    {
        return pos;
    }

    /// <summary>
    /// An editor tool (CombindMeshMono's context menu); mesh combining is not available here.
    /// </summary>
    public static void combineMesh(GameObject go)
    {
        MyLog.LogWarning("combineMesh is an editor tool: " + go.name);
    }

    /// <summary>
    /// Runs ParamMono.creatMono on every ParamMono in go's tree, inactive ones included (their
    /// Awake has not run yet).
    /// </summary>
    public static void initAllParamMono(GameObject go)
    {
        List<ParamMono> list = getComponentsInChildrenAndSelfRevert<ParamMono>(go.transform);
        for (int i = 0; i < list.Count; i++)
        {
            list[i].creatMono();
        }
    }

    /// <summary>
    /// initAllParamMono on the objects up to deep levels under tf (1 = the direct children).
    /// </summary>
    public static void initAllParemMonoInChilds(Transform tf, int deep)
    {
        if (deep <= 0)
        {
            return;
        }
        for (int i = 0; i < tf.childCount; i++)
        {
            Transform child = tf.GetChild(i);
            ParamMono[] pms = child.GetComponents<ParamMono>();
            for (int j = 0; j < pms.Length; j++)
            {
                pms[j].creatMono();
            }
            initAllParemMonoInChilds(child, deep - 1);
        }
    }
}
