/*
 * Wraps int[] rows in Serializable classes so that two- and three-level int arrays, which Unity's
 * serializer cannot store directly, can be held as nested objects. toArr turns them back into
 * jagged arrays.
 */
using System;

[Serializable]
public class IntArr
{
	public int[]	arr = new int[0];
	public IntArr()
	{
	}
	public IntArr(int[] tarr)
	{
		arr = tarr;
	}
}

[Serializable]
public class IntArr2
{
	public IntArr[]	arr2 = new IntArr[0];
	public IntArr2()
	{
	}

	public IntArr2(int[][] tarr)
	{
		arr2 = new IntArr[tarr.Length];
		for(int i = 0 ; i < arr2.Length ; i++)
		{
			arr2[i] = new IntArr(tarr[i]);
		}
	}

	public int[][] toArr()
	{
		int[][] ret = new int[arr2.Length][];
		for(int i = 0 ; i < arr2.Length ; i++)
		{
			// Rows are handed back by reference, not copied, so changing the result also changes
			// this object.
			ret[i] = arr2[i].arr;
		}
		return ret;
	}
}

[Serializable]
public class IntArr3
{
	public IntArr2[]	arr3 = new IntArr2[0];

	public int[][][] toArr()
	{
		int[][][] ret = new int[arr3.Length][][];
		for(int i = 0 ; i < arr3.Length ; i++)
		{
			ret[i] = arr3[i].toArr();
		}
		return ret;
	}
}
