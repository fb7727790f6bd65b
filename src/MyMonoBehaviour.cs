/*
 * Base behaviour that holds an editable script name and exposes cached Transform and GameObject
 * references, which stay null until initData fills them.
 */
using UnityEngine;

public class MyMonoBehaviour : MonoBehaviour,IScriptName,ICacheTransform,ICacheGameObject {
	[SerializeField]
	protected string _scriptName = string.Empty;
	public string scriptName 
	{
		get
		{
			return _scriptName;
		}
		set
		{
			_scriptName = value;
		}
	}
	
	protected Transform _mTransform;
	public Transform cacheTransform
	{
		get
		{
			return _mTransform;
		}
	}
	
	protected GameObject _mGameObject;
	public GameObject cacheGameObject
	{
		get
		{
			return _mGameObject;
		}
	}

    /// <summary>
    /// Overrides must call this base version, or cacheTransform and cacheGameObject remain null.
    /// </summary>
    public virtual void initData() 
    {
        _mGameObject = gameObject;
        _mTransform = transform;
    }

}
