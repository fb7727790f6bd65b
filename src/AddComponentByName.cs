/*
 * Adds a component to its own GameObject by type name during Awake, then removes itself. A type is
 * looked up in the static gameAssembly when that is set, and otherwise through Type.GetType.
 * addByTpye respects addIfNone and can fill the new component from a ParamMono found on the same
 * GameObject. The static addGameTypeComponent does the same lookup for Lua callers, without the
 * ParamMono step. gameAssembly is shared by every instance, so it must be assigned before Awake
 * runs for its types to resolve.
 */
using UnityEngine;
using System;
using System.Reflection;
using XLua;

/// <summary>
///  增加组件工具
///  lua code sample
///  local comp = GameObject.AddComponent(go,"ButtonCustomCmp3")
/// 
/// 结构：
/// GameObject XXXXXX
/// - Component AddComponentByName
/// - - Component localComponent(ButtonCustomCmp2)
/// - - Component targetComponent(ButtonCustomCmp3)
/// 
/// </summary>
public class AddComponentByName : MonoBehaviour
{
    public static System.Reflection.Assembly mainAssembly;

    /// <summary>
    /// Full type name to resolve; if it is empty, Awake does nothing.
    /// </summary>
    public string componentName = string.Empty;
    /// <summary>
    /// When true, the type is added only if the GameObject has none of it yet; when false, a second
    /// copy can be added.
    /// </summary>
    public bool addIfNone = true;

    /// <summary>
    /// When true, the freshly added component is filled from the ParamMono named by
    /// initDataParamMonoName.
    /// </summary>
    public bool initDataFromParamMono = false;
    public string initDataParamMonoName = string.Empty;

    /// <summary>
    /// Static and shared: when non-null, both Awake and addGameTypeComponent search only this
    /// assembly instead of using Type.GetType.
    /// </summary>
    static public Assembly gameAssembly = null;//主游戏程序集,表格等


    void Awake()
    {
        if (string.IsNullOrEmpty(componentName))
        {
            // Returning here skips the Destroy call at the end, so with no name the helper stays
            // on the object.
            return;
        }
        else
        {
            if (gameAssembly != null)
            {
                Type targetType = gameAssembly.GetType(componentName);

                if (targetType != null)
                {
                    addByTpye(targetType);
                }
                else
                {
                    UnityEngine.Debug.LogWarning("obj " + gameObject.name + " can not find type " + componentName);
                }
            }
            else
            {
                //定义的component在main工程中,直接
                Type targetType = System.Type.GetType(componentName);

                if (targetType != null)
                {
                    addByTpye(targetType);
                }
                else
                {
                    UnityEngine.Debug.LogWarning("obj " + gameObject.name + " can not find type " + componentName);
                }
            }

            
        }

        
        // Destroys only this helper component, not the GameObject; the added component stays.
        GameObject.Destroy(this); //工具用毕自动删除
    }


    //执行增加组件
    void addByTpye(Type t)
    {
        // Equivalent to "addIfNone is false, or no component of type t exists"; for example, with
        // addIfNone true and t already present, nothing is added and no ParamMono init runs.
        if (!addIfNone||(addIfNone && gameObject.GetComponent(t) == null))
        {
            Component targetComp = gameObject.AddComponent(t);

            if (initDataFromParamMono)
            {
                ParamMono parammono = ParamMono.getParamMono(gameObject, initDataParamMonoName, false);
                if (parammono != null)
                {
                    ParamMono.initDataFromKPData(targetComp, parammono);
                }
                else
                {
                    UnityEngine.Debug.LogWarning("obj " + gameObject.name + " can not find initParamMono " + initDataParamMonoName);
                }
            }
        }
    }

    /// <summary>
    /// 只作为lua绑定使用
    /// </summary>
    /// <param name="go"></param>
    /// <param name="typeName"></param>
    /// <returns></returns>
    static public Component addGameTypeComponent(GameObject go, string typeName)
    {
        // Returns the new component, or null when the name does not resolve, so Lua callers must
        // check for nil.
        if( gameAssembly == null)
        {
            Type targetType = Type.GetType(typeName);
            if (targetType != null)
            {
                return go.AddComponent(targetType);
            }
            else
            {
                UnityEngine.Debug.LogWarning("obj " + go.name + " can not find type " + typeName);
            }
        }
        //为了兼容mgr2
        else
        {
             Type targetType = gameAssembly.GetType(typeName);
             if (targetType != null)
             {
                 return go.AddComponent(targetType);
             }
             else
             {
                 UnityEngine.Debug.LogWarning("obj " + go.name + " gm2 can not find type " + typeName);
             }
        }

        return null;
    }




}
