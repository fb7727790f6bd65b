/*
 * Event that adds single and array int, float and string values on top of EventSimpleParam's
 * object and DynamicObj payloads.
 */
using UnityEngine;
using System.Reflection;

[System.Reflection.Obfuscation(Exclude = true)]
public class EventParam : EventSimpleParam
{
	private int _intParam;
	private int[] _intParams;

	/// <summary>
	/// This public field and the floatParam property read and write the same value.
	/// </summary>
	public float _floatParam;
	private float[] _floatParams;
	
	private string _stringParam;
	private string[] _stringParams;
	
	public EventParam(string type) : base(type)
	{
	}

	public int intParam
	{
		get
		{
			return this._intParam;
		}
		set
		{
			this._intParam = value;
		}
	}

	public int[] intParams
	{
		get
		{
			return this._intParams;
		}
		set
		{
			this._intParams = value;
		}
	}


	public float floatParam
	{
		get
		{
			return this._floatParam;
		}
		set
		{
			this._floatParam = value;
		}
	}

	public float[] floatParams
	{
		get
		{
			return this._floatParams;
		}
		set
		{
			this._floatParams = value;
		}
	}
	
	public string stringParam
	{
		get
		{
			return this._stringParam;
		}
		set
		{
			this._stringParam = value;
		}
	}
	
	public string[] stringParams
	{
		get
		{
			return this._stringParams;
		}
		set
		{
			this._stringParams = value;
		}
	}

	/// <summary>
	/// Lists the float, string and DynamicObj values but not the int values. Arrays print as their
	/// type name.
	/// </summary>
	public override string ToString ()
	{
		return string.Format ("[EventParam: type={0}, floatParam={1}, floatParams={2}, stringParam={3}, stringParams={4}, objParams={5}]", type, floatParam, floatParams, stringParam, stringParams, dObjParams);
	}
}
