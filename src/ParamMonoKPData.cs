using System;
using UnityEngine;

[Serializable]//for unity default serialization system  
//you can use inspector to show data
public class ParamMonoKPData
{
    //！！！we use reflection to find fields in class ，should be SAME with fields in ParamMono below
    public int intValue;
    public float floatValue;
    public string strValue;
    public bool boolValue;

    public int[] arrIntValue;
    public float[] arrFloatValue;
    public string[] arrStrValue;
    public bool[] boolArr;

    public object objValue;
    public Vector3[] vectorArr;
    public UnityEngine.Object[] objArr;
    public GameObject[] gObjArr;
    public Material[] materialArr;
    public Color[] colorArr;
    public Texture[] textureArr;

    //UI贴图
    public UILabel[] labelArr;
    public UIButton[] btnsArr;
    public UISprite[] spriteArr;
    public UIPanel[] panelArr;
	public UIProgressBar[] barArr;
    public AnimationCurve animationCurve;

    /// <summary>
    /// Must equal the target field's name exactly. Which value below is read depends on that
    /// field's type.
    /// </summary>
    public string key = "key"; 

    /// <summary>
    /// Read only for field types outside the typed values above.
    /// </summary>
    public string objectJson = string.Empty;
}
