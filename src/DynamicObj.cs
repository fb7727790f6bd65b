/*
 * Hashtable subclass used as a loose property bag for event payloads. It is built from parallel
 * name/value arrays or from one flat key/value array, and prints as {key:value,...} with
 * collection values shown as [len:N,items] and null values left out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;

[Serializable]
[System.Reflection.Obfuscation(Exclude = true)]
public class DynamicObj : Hashtable
{
	public DynamicObj():base()
	{
		
	}

	/// <summary>
	/// The count comes from the names, so the values array must be at least as long. A repeated
	/// name keeps its last value.
	/// </summary>
	public DynamicObj(string[] propertyName, object[] propertyValue)
	{
		int n = propertyName.Length;
		for (int i = 0; i < n; ++i)
		{
			this[propertyName[i]] = propertyValue[i];
		}
	}

	public DynamicObj(object[] kvs)
	{
		int n = kvs.Length;
		// Reads pairs from the odd/even slots, so {"a",1,"b"} gives only a:1 and a trailing key
		// without a value is dropped.
		for (int i = 1; i < n; i += 2)
		{
			this[kvs[i-1]] = kvs[i];
		}
	}

	override public String ToString()
	{
		List<string> s=new List<string>();
		foreach(DictionaryEntry de in this)
		{
			string v;
			if(de.Value is ICollection)
			{
				var list=new List<string>();
				var c=(ICollection)de.Value;
				foreach(var item in c) list.Add(item.ToString());
				v="[len:"+c.Count+","+string.Join(",",list.ToArray())+"]";
			}
			else if(de.Value==null) continue;
			else v=de.Value.ToString();
			s.Add(de.Key+":"+v);
		}
		return "{"+string.Join(",",s.ToArray())+"}";
	}

	public static string objStr(object msg)
	{
		if(msg is ICollection)
		{
			var list=new List<string>();
			var c=(ICollection)msg;
			foreach(var item in c) list.Add(item.ToString());
			return "[len:"+c.Count+","+string.Join(",",list.ToArray())+"]";
		}
		return msg.ToString();
	}
}
