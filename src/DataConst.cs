/*
 * An empty class; its only member is a parameterless constructor that does nothing.
 */
using UnityEngine;

public class DataConst
{
	public DataConst()
	{
	}
}
