/*
 * Base event with a type string fixed at construction, which EventDispatcher uses as the listener
 * lookup key, plus a public object slot for callers.
 */
using UnityEngine;

[System.Reflection.Obfuscation(Exclude = true)]
public class EventBase {
	private string _type;

	public object callbackShareObj;

	public EventBase (string type) {
		this._type = type;
	}
	
	public string type
	{
		get
		{
			return this._type;
		}
		private set
		{	
			this._type = value;
		}		
	}

	public override string ToString()
	{
		return string.Format("[EventBase: type={0}]", type);
	}
}
