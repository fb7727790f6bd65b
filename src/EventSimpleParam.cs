/*
 * Event that carries an arbitrary object (objParams) or a DynamicObj property bag (dObjParams).
 * The constructor overload chooses which one is set, and both can be set later.
 */
using UnityEngine;
using System.Reflection;

[System.Reflection.Obfuscation(Exclude = true)]
public class EventSimpleParam  : EventBase{
	private DynamicObj _dObjParams;
		
	public EventSimpleParam(string type) : base(type)
	{
	}
	
	public EventSimpleParam(string type, object objParam) : base(type)
	{
		this._objParams = objParam;
	}
	
	public EventSimpleParam(string type, DynamicObj dyObjParam) : base(type)
	{
		this._dObjParams = dyObjParam;
	}

	/// <summary>
	/// Names and values are paired by DynamicObj's parallel-array constructor.
	/// </summary>
	public EventSimpleParam(string type, string[] propertyName, object[] propertyValue) : base(type)
	{
		this._dObjParams = new DynamicObj(propertyName,propertyValue);
	}

	public DynamicObj dObjParams
	{
		get
		{
			return this._dObjParams;
		}
		set
		{
			this._dObjParams = value;
		}
	}
	
	private object _objParams;
	public object objParams
	{
		get
		{
			return this._objParams;
		}
		set
		{
			this._objParams = value;
		}
	}

	/// <summary>
	/// The objParams label prints dObjParams, and the plain object payload is not shown.
	/// </summary>
	public override string ToString ()
	{
		return string.Format ("[EventSimpleParam:type={0}, objParams={1}]", type, dObjParams);
	}
}
