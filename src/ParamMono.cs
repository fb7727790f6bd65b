/*
 * Holds per-GameObject key/value parameter data and copies it into other components by reflection.
 * On Awake, creatMono can add a component chosen by paramName, either a type registered in
 * pNameToAutoCreateType or one resolved by Type.GetType, and can then fill that component's fields
 * from kps and kpsSimple through initDataFromKPData. initDataFromKPData matches each entry's key
 * to a field name and picks the value member by the field's exact type, falling back to LitJson
 * for types it does not list. The kps array is never resized in place; add and remove replace it
 * with a new array, and the static getParamMono helpers find or attach instances on a GameObject.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using LitJson;

// usage: copy to the GameObject that we need to attach parameter to
//this file should be not use Deprecated api, coz may cause problems like: remove UI Widget ,but GameObject.target is not  null 
public class ParamMono : MonoBehaviour
{
    //=================parameters 
    //do not change value at below
    public int p1;

    public int[] p2;

    public string p3;
    public string[] p4;

    public object p5;

    public object[] p6;



    public float p8;
    public float[] p9;

    public bool[] boolArr;

    public Vector3[] vectorArr;

    public GameObject[] gObjs;

    public Material[] materials;

    public UnityEngine.Object[] objList;

    public Color[] colorArr;

    /// <summary>
    /// Only fields of the four simple types (int, float, string, bool) are filled from these
    /// entries, and they are applied after kps, so they take precedence for a shared key.
    /// </summary>
    [SerializeField]
    public ParamMonoKPDataSimple[] kpsSimple;

    /// <summary>
    /// Entries are matched by key to field names; a key may appear more than once, and lookups such
    /// as getKPValue return only the first match.
    /// </summary>
    [SerializeField]
    public ParamMonoKPData[] kps;





    //=======================behaviours
    public bool autoCreateMono;
    /// <summary>
    /// Consulted only for types registered in pNameToAutoCreateType; when false, creatMono adds
    /// another component even if one of that type exists, while types resolved by name are still
    /// added only if absent.
    /// </summary>
    public bool autoCreateOnlyIfNone = true;
    /// <summary>
    /// Selects the type creatMono adds, and is also the name the two-argument getParamMono matches
    /// when several ParamMono components share a GameObject.
    /// </summary>
    public string paramName = string.Empty;
    /// <summary>
    /// init param
    /// </summary>
    public bool autoInitByKpData;
    

    //=======static
    public static object staticParam = null;
    public static Dictionary<string, object> staticParamDic = new Dictionary<string, object>();
    /// <summary>
    /// Maps a paramName to the component type creatMono adds; an entry must be registered before
    /// the owning GameObject wakes, otherwise creatMono falls back to resolving paramName as a type
    /// name.
    /// </summary>
    public static Dictionary<string, Type> pNameToAutoCreateType = new Dictionary<string, Type>();
    public delegate object ParamVoidDelegate(object param);
    /// <summary>
    /// 通过key函数 调用 游戏逻辑代码；
    /// 使用delegate中间代理代码，防止 游戏逻辑代码 与 与编辑器 耦合，  使用object字段 传递多参数；
    /// 流程编辑器调用方式为：
    /// 参数回调         参数 为C#字典 类型：Dictionary<String,Object>
    ///函数回调         参数 分 ：参数回调 类型,  或者类型数组 即：属性C#类型为Type 或者 Type[] , 主要视 被调用函数而定；其他类型参数会报错；
    ///
    /// </summary>
    public static Dictionary<string, ParamVoidDelegate> paramDelegateDic = new Dictionary<string, ParamVoidDelegate>();

    //=======begin 函数====

    void Awake()
    {
        // Runs creatMono as soon as the component wakes, so settings assigned after AddComponent,
        // such as paramName in getParamMono, are too late to trigger it.
        creatMono();
    }
    /// <summary>
    /// 自动创建输入名字的monobehaviour
    /// </summary>
    public void creatMono()
    {
        if (autoCreateMono)
        {
            if (!string.IsNullOrEmpty(paramName))
            {
                // A registered type is checked first, so a registered name that also matches a
                // real class always uses the registered type.
                if(pNameToAutoCreateType.ContainsKey(paramName))
                {
                    Type _type = pNameToAutoCreateType[paramName];
                    if(autoCreateOnlyIfNone)
                    {
                        // GetComponent also returns components derived from _type, so an existing
                        // subclass is enough to prevent the add.
                        if(gameObject.GetComponent(_type) == null)
                        {
                            Component com = gameObject.AddComponent(_type);
                            // initByParam goes to the whole GameObject after the KP data is
                            // copied in, so receivers see the configured values. Only the
                            // registered-type path sends this message.
                            if (autoInitByKpData)
                            {
                                initDataFromKPData(com, this);
                            }
                            gameObject.SendMessage("initByParam", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                    else
                    {
                        // Adds unconditionally, so repeated calls stack duplicate components of
                        // _type, each filled from the same data and each followed by another
                        // initByParam broadcast.
                        Component com = gameObject.AddComponent(_type);
                        if (autoInitByKpData)
                        {
                            initDataFromKPData(com, this);
                        }
                        gameObject.SendMessage("initByParam", SendMessageOptions.DontRequireReceiver);
                    }
                }
                //兼容C#已有脚本
                else
                {
                    // Type.GetType with a bare name finds only types in the calling assembly or
                    // mscorlib unless the name is assembly-qualified; this path adds only if
                    // absent and sends no initByParam.
                    Type _type = System.Type.GetType(paramName);
                    if(_type != null)
                    {
                        if (gameObject.GetComponent(_type) == null)
                        {
                            Component com = gameObject.AddComponent(_type);
                            if (autoInitByKpData)
                            {
                                initDataFromKPData(com, this);
                            }
                        }
                    }
                    else
                    {
						Debug.LogWarning("obj " + gameObject.name + " param mono creat can not find type " + paramName);
                        // The warning is logged before this fallback even when
                        // addGameTypeComponent then succeeds; a null result skips the data copy.
                        Component com = AddComponentByName.addGameTypeComponent(gameObject, paramName);
                        if (com != null)
                        {
                            if (autoInitByKpData)
                            {
                                initDataFromKPData(com, this);
                            }
                        }
                    }
                }
            }
        }

    }


    //===========public方法========================================
    public ParamMonoKPDataSimple getKPSimpleValue(string pKey)
    {
        if(kpsSimple == null)
        {
            return null;
        }
        for(int i = 0; i < kpsSimple.Length; ++i)
        {
            // Uses ordinal string equality and returns the first entry with pKey; the result is
            // null when the array is missing or no key matches.
            if (kpsSimple[i].key == pKey)
                return kpsSimple[i];
        }

        return null;
    }

    /// <summary>
    /// 获取kps信息；
    /// </summary>
    /// <returns>The KP value.</returns>
    /// <param name="pKey">P key.</param>
    public ParamMonoKPData getKPValue(string pKey)
    {
        if(kps == null)
        {
            return null;
        }
        for(int i = 0; i < kps.Length; ++i)
        {
            // Same first-match scan as getKPSimpleValue but over kps, so later entries with a
            // duplicate key are never returned here.
            if (kps[i].key == pKey)
                return kps[i];
        }

        return null;
    }



    /// <summary>
    /// 增加属性
    /// </summary>
    /// <returns>The kp value.</returns>
    /// <param name="kp">Kp.</param>
    /// <param name="checkUnique">If set to <c>true</c> check unique.</param>
    public bool addKpValue(ParamMonoKPData kp, bool checkUnique)
    {
        if(checkUnique)
        {
            // Uniqueness is checked against kps only; a key already present in kpsSimple is still
            // accepted.
            if (getKPValue(kp.key) != null)
                return false;
        }

        // With checkUnique false a duplicate key is appended: getKPValue keeps returning the
        // earlier entry, but initDataFromKPData applies both in order, so the later value ends up
        // in the field.
        if(kps == null)
        {
            kps = new ParamMonoKPData[1] { kp };
        }
        else
        {
            // Copies into a new array rather than changing the old one, so an array previously
            // returned by getAllKpData keeps its old contents.
            List<ParamMonoKPData> allKp = new List<ParamMonoKPData>(kps);
            allKp.Add(kp);
            kps = allKp.ToArray();
        }
        return true;
    }

    public ParamMonoKPData removeKpValue(string pKey)
    {

        if (kps == null)
        {
            return null;
        }

        ParamMonoKPData removekp = null;
        // Only the first entry with pKey is removed and returned, or null when nothing matched;
        // later duplicates remain.
        for (int i = 0; i < kps.Length; ++i)
        {
            if (kps[i].key == pKey)
            {
                removekp = kps[i];
                break;
            }
        }

        if (removekp != null)
        {
            List<ParamMonoKPData> allKp = new List<ParamMonoKPData>(kps);
            // ParamMonoKPData does not override Equals, so List.Remove drops the first occurrence
            // of this exact instance.
            allKp.Remove(removekp);
            kps = allKp.ToArray();
        }
        return removekp;
    }

    /// <summary>
    /// 返回所有kpdata
    /// </summary>
    /// <returns></returns>
    public ParamMonoKPData[] getAllKpData()
    {
        if (kps == null)
        {
            // A fresh empty array on null lets callers iterate without a null check.
            return new ParamMonoKPData[0];
        }

        // Returns the live array, not a copy: the caller's changes to elements affect this
        // component, while later add or remove calls replace the array.
        return kps;
    }

    
    //============================static============

    public static ParamMono getParamMono(GameObject go, bool addIfNone)
    {
        // Returns the first ParamMono found regardless of paramName; with addIfNone false the
        // result may be null.
        ParamMono pp = go.GetComponent<ParamMono>();
        if (pp != null)
            return pp;

        if (pp == null && addIfNone)
        {
            pp = go.AddComponent<ParamMono>();
        }

        return pp;
    }

    public static ParamMono getParamMono(GameObject go, string pname, bool createifnone)
    {
        ParamMono[] pps = go.GetComponents<ParamMono>();
        for (int i = 0; i < pps.Length; ++i)
        {
            // Equals on each component's paramName makes the match exact and case-sensitive.
            if (pps[i].paramName.Equals(pname))
                return pps[i];
        }

        if (createifnone)
        {
            // On an active GameObject Awake runs inside AddComponent, before paramName is
            // assigned; autoCreateMono is still false then, so creatMono does nothing for this new
            // instance.
            ParamMono pp = go.AddComponent<ParamMono>();
            pp.paramName = pname;

            return pp;
        }

        return null;

    }

    //--------------init fields---
    /// <summary>
    ///  根据target类 的field属性 名字自动初始化差值
    /// </summary>
    /// <param name="target"></param>
    /// <param name="paramMono"></param>
    public static void initDataFromKPData(object target, ParamMono paramMono)
    {
        Type type = target.GetType();
        string objname = type.Name;
        if(target is UnityEngine.Object)
        {
            // objname is used only in warnings; for example a type Foo on a GameObject named Enemy
            // gives Foo:Enemy.
            objname += ":" + (target as UnityEngine.Object).name;
        }
        // NonPublic is requested, but the loop below keeps only public fields, which include
        // public fields inherited from base classes.
        FieldInfo[] finfos = type.GetFields(BindingFlags.Instance |
                                        BindingFlags.NonPublic |
                                        BindingFlags.Public);

        //for each every field in class
        foreach (FieldInfo finfo in finfos)
        {
            // This pass only logs warnings and never stops the copy; fields whose types neither
            // check lists, including those loaded from JSON, are not reported.
            if (finfo.IsPublic && !finfo.IsStatic)
            {
                // Simple types can be supplied by either list, so a warning needs both lookups to
                // fail; the other listed types can only come from kps.
                if (isSerieldTypeSimple(finfo.FieldType))
                {
                    if (paramMono.getKPSimpleValue(finfo.Name) == null && paramMono.getKPValue(finfo.Name) == null)
                    {
                        Debug.LogWarning("obj " + paramMono.name + " " + objname + " initDataFromKPData cant not find kpdata:" + finfo.Name);
                    }
                }
                else if (isSerieldType(finfo.FieldType))
                {
                    if (paramMono.getKPValue(finfo.Name) == null)
                    {
                        Debug.LogWarning("obj " + paramMono.name + " " + objname + " initDataFromKPData cant not find kpdata:" + finfo.Name);
                    }
                }
            }
        }

        //serialized  
        //#set parameters
        for (int i = 0; paramMono.kps != null && i < paramMono.kps.Length; ++i)
        {
            ParamMonoKPData tmpParam = paramMono.kps[i];
            // Unlike the warning pass, this lookup includes non-public fields, so a kps key can
            // set a private field of the target.
            FieldInfo fieldinfo = type.GetField(tmpParam.key, BindingFlags.Instance |
                                        BindingFlags.NonPublic |
                                        BindingFlags.Public);
            // Keys that match no field are skipped without any message.
            if(fieldinfo!= null)
            {
                if (isSerieldType(fieldinfo.FieldType))
                {
                    // Field types are compared exactly, so a field declared with a subclass, for
                    // example Texture2D instead of Texture, is not handled here and goes to the
                    // JSON branch. Example: an entry with key speed and floatValue 2.5 sets a
                    // float field named speed to 2.5.
                    if (fieldinfo.FieldType.Equals(typeof(int)))
                    {
                        fieldinfo.SetValue(target, tmpParam.intValue);

                    }
                    else if (fieldinfo.FieldType.Equals(typeof(float)))
                    {
                        fieldinfo.SetValue(target, tmpParam.floatValue);

                    }
                    else if (fieldinfo.FieldType.Equals(typeof(string)))
                    {
                        fieldinfo.SetValue(target, tmpParam.strValue);

                    }
                    else if (fieldinfo.FieldType.Equals(typeof(string[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.arrStrValue);

                    }
                     else if (fieldinfo.FieldType.Equals(typeof(int[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.arrIntValue);

                    }
                    else if (fieldinfo.FieldType.Equals(typeof(float[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.arrFloatValue);

                    }
                    else if (fieldinfo.FieldType.Equals(typeof(bool)))
                    {
                        fieldinfo.SetValue(target, tmpParam.boolValue);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(bool[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.boolArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Vector3[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.vectorArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Vector3)))
                    {
                        // Single-value types read element 0 of the matching array, so that array
                        // must hold at least one element when such a field is targeted.
                        fieldinfo.SetValue(target, tmpParam.vectorArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Color)))
                    {
                        fieldinfo.SetValue(target, tmpParam.colorArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Color[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.colorArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(GameObject)))
                    {
                        fieldinfo.SetValue(target, tmpParam.gObjArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(GameObject[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.gObjArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Material)))
                    {
                        fieldinfo.SetValue(target, tmpParam.materialArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Material[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.materialArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Texture)))
                    {
                        fieldinfo.SetValue(target, tmpParam.textureArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(Texture[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.textureArr);
                    }
                        ///-------ngui 类型集合
                    else if (fieldinfo.FieldType.Equals(typeof(UILabel)))
                    {
                        fieldinfo.SetValue(target, tmpParam.labelArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UILabel[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.labelArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UIButton)))
                    {
                        fieldinfo.SetValue(target, tmpParam.btnsArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UIButton[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.btnsArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UISprite)))
                    {
                        fieldinfo.SetValue(target, tmpParam.spriteArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UISprite[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.spriteArr);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UIPanel)))
                    {
                        fieldinfo.SetValue(target, tmpParam.panelArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UIPanel[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.panelArr);
                    }
					else if (fieldinfo.FieldType.Equals(typeof(UIProgressBar)))
					{
						fieldinfo.SetValue(target, tmpParam.barArr[0]);
					}
					else if (fieldinfo.FieldType.Equals(typeof(UIProgressBar[])))
					{
						fieldinfo.SetValue(target, tmpParam.barArr);
					}
                    else if (fieldinfo.FieldType.Equals(typeof(AnimationCurve)))
                    {
                        // AnimationCurve has its own single member, so the same curve instance is
                        // assigned rather than an array element.
                        fieldinfo.SetValue(target, tmpParam.animationCurve);
                    }
                    ///------end
                    else if (fieldinfo.FieldType.Equals(typeof(UnityEngine.Object)))
                    {

                        fieldinfo.SetValue(target, tmpParam.objArr[0]);
                    }
                    else if (fieldinfo.FieldType.Equals(typeof(UnityEngine.Object[])))
                    {
                        fieldinfo.SetValue(target, tmpParam.objArr);
                    }
                }
                //json对象类型
                else
                {
                    // An empty objectJson leaves the field at its current value; otherwise LitJson
                    // builds a new object of the field's type, and anything JsonMapper throws is
                    // not caught here, so the remaining entries are not applied.
                    if (!string.IsNullOrEmpty(tmpParam.objectJson))
                    {
                        object loadobj = JsonMapper.ToObject(tmpParam.objectJson, fieldinfo.FieldType);
                        fieldinfo.SetValue(target, loadobj);
                    }
                }
            }
        }


        // kpsSimple is applied after kps, so a simple-typed field named in both keeps the
        // kpsSimple value; for example kps speed=1 and kpsSimple speed=2 leave speed at 2.
        for (int i = 0; paramMono.kpsSimple != null && i < paramMono.kpsSimple.Length; ++i)
        {
            ParamMonoKPDataSimple tmpParam = paramMono.kpsSimple[i];
            // GetField without flags searches public instance and static fields, so kpsSimple
            // cannot reach private fields but can set a public static one.
            FieldInfo fieldinfo = type.GetField(tmpParam.key);
            if (fieldinfo != null)
            {
                // Keys that name a field of any other type are ignored.
                if(isSerieldTypeSimple(fieldinfo.FieldType))
                {
                        if (fieldinfo.FieldType.Equals(typeof(int)))
                        {
                            fieldinfo.SetValue(target, tmpParam.intValue);

                        }
                        else if (fieldinfo.FieldType.Equals(typeof(float)))
                        {
                            fieldinfo.SetValue(target, tmpParam.floatValue);

                        }
                        else if (fieldinfo.FieldType.Equals(typeof(string)))
                        {
                            fieldinfo.SetValue(target, tmpParam.strValue);

                        }
                        else if (fieldinfo.FieldType.Equals(typeof(bool)))
                        {
                            fieldinfo.SetValue(target, tmpParam.boolValue);
                        }
                }

            }
        }
    }

    /// <summary>
    /// return true if common serialize type
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    static bool isSerieldType(Type type)
    {
        //#if else correspond to Pram fields

        if (type.Equals(typeof(int)))
        {
            return true;

        }
        else if (type.Equals(typeof(float)))
        {
            return true;

        }
        else if (type.Equals(typeof(string)))
        {
            return true;

        }
        else if (type.Equals(typeof(string[])))
        {
            return true;

        }
        else if (type.Equals(typeof(int[])))
        {
            return true;

        }
        else if (type.Equals(typeof(float[])))
        {
            return true;
        }
        else if (type.Equals(typeof(bool)))
        {
            return true;
        }
        else if (type.Equals(typeof(bool[])))
        {
            return true;
        }
        else if (type.Equals(typeof(Color)))
        {
            return true;
        }
        else if (type.Equals(typeof(Color[])))
        {
            return true;
        }
        else if (type.Equals(typeof(Vector3)))
        {
            return true;
        }
        else if (type.Equals(typeof(Vector3[])))
        {
            return true;
        }
        else if (type.Equals(typeof(GameObject)))
        {
            return true;
        }
        else if (type.Equals(typeof(GameObject[])))
        {
            return true;
        }
        else if (type.Equals(typeof(Material)))
        {
            return true;
        }
        else if (type.Equals(typeof(Material[])))
        {
            return true;
        }
        else if (type.Equals(typeof(Texture)))
        {
            return true;
        }
        else if (type.Equals(typeof(Texture[])))
        {
            return true;
        }
        //#if else correspond to ParamNGUI fields
        else if (type.Equals(typeof(UILabel)))
        {
            return true;
        }
        else if (type.Equals(typeof(UILabel[])))
        {
            return true;
        }
        else if (type.Equals(typeof(UIButton)))
        {
            return true;
        }
        else if (type.Equals(typeof(UIButton[])))
        {
            return true;
        }
        else if (type.Equals(typeof(UISprite)))
        {
            return true;
        }
        else if (type.Equals(typeof(UISprite[])))
        {
            return true;
        }
        else if (type.Equals(typeof(UIPanel)))
        {
            return true;
        }
        else if (type.Equals(typeof(UIPanel[])))
        {
            return true;
        }
		else if (type.Equals(typeof(UIProgressBar)))
		{
			return true;
		}
		else if (type.Equals(typeof(UIProgressBar[])))
		{
			return true;
		}
        else if (type.Equals(typeof(AnimationCurve)))
        {
            return true;
        }
        ///-----unity object，容纳其他unity类型
        else if (type.Equals(typeof(UnityEngine.Object)))
        {
            return true;
        }
        else if (type.Equals(typeof(UnityEngine.Object[])))
        {
            return true;
        }


        // Any type not listed, including subclasses of listed types, returns false, which sends
        // its fields to the JSON path in initDataFromKPData.
        return false;
    }


    /// <summary>
    /// Accepts only the four types ParamMonoKPDataSimple can carry, each of which isSerieldType
    /// also accepts.
    /// </summary>
    static bool isSerieldTypeSimple(Type type)
    {//#if else correspond to Pram fields

        if (type.Equals(typeof(int)))
        {
            return true;

        }
        else if (type.Equals(typeof(float)))
        {
            return true;

        }
        else if (type.Equals(typeof(string)))
        {
            return true;

        }
        else if (type.Equals(typeof(bool)))
        {
            return true;
        }
        return false;
    }

}
