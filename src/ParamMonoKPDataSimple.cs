using System;
using UnityEngine;

[Serializable]//for unity default serialization system  
//you can use inspector to show data
public class ParamMonoKPDataSimple
{
    public int intValue;
    public float floatValue;
    public string strValue;
    public bool boolValue;
    /// <summary>
    /// Matched only against public int, float, string or bool fields.
    /// </summary>
    public string key = "key";

}
