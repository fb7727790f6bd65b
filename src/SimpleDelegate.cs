/*
 * Gathers delegate types under one class, so that callbacks are declared as SimpleDelegate.X. It
 * covers signatures with no arguments, GameObjects, plain objects, primitives, Unity Objects and
 * generic types.
 */
using UnityEngine;
using System;

[System.Reflection.Obfuscation(Exclude = true)]
public class SimpleDelegate {
    public delegate void VoidDelegate();
    public delegate void GameObjDelegate(GameObject obj);
    public delegate void GameObjsDelegate(GameObject[] objs);
    public delegate void ObjDelegate(System.Object param);
    public delegate void ObjsDelegate(System.Object[] param);
    /// <summary>
    /// TDelegate is overloaded by arity, with one, two or three type parameters, and each form
    /// returns void.
    /// </summary>
    public delegate void TDelegate<T>(T obj);
    public delegate void TDelegate<T, K>(T obj, K obj2);
    public delegate void TDelegate<T, K, P>(T obj, K obj2, P obj3);
    public delegate void StrDelegate(string param);
    public delegate void IntDelegate(int param);
    public delegate void IntAndObjDelegate(int param1,object param2);


    /// <summary>
    /// DynamicObj is a named type here, not the C# dynamic keyword.
    /// </summary>
    public delegate void DyObjDelegate(DynamicObj param);
    public delegate void FloatDelegate(float param);
    public delegate void BoolDelegate(bool param);
    public delegate void UnityObjDelegate(UnityEngine.Object obj);

    /// <summary>
    /// These nested Action and Func types share their names with System.Action and System.Func but
    /// are separate types. A System.Action value therefore cannot be assigned to a
    /// SimpleDelegate.Action without being wrapped, and the reverse holds too.
    /// </summary>
    public delegate void Action();
    public delegate void Action<T>(T param);
    public delegate void Action<T1,T2>(T1 param1, T2 param2);
    public delegate void Action<T1,T2,T3>(T1 param1, T2 param2, T3 param3);
    public delegate void Action<T1,T2,T3,T4>(T1 param1, T2 param2, T3 param3, T4 param4);
    public delegate TResoult Func<TResoult>();
    public delegate TResoult Func<T1,TResoult>(T1 param1);
    public delegate TResoult Func<T1,T2,TResoult>(T1 param1, T2 param2);
    public delegate TResoult Func<T1, T2, T3, TResoult>(T1 param1, T2 param2, T3 param3);
    public delegate TResoult Func<T1, T2, T3, T4, TResoult>(T1 param1, T2 param2, T3 param3, T4 param4);


}
