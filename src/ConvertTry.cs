/*
 * Converts loosely typed values, comma lists and LitJson data to numbers and booleans, returning
 * fallback values instead of failing for most bad input. Strings go through TryParse and other
 * objects through Convert. The array helpers split on commas and run each piece through the scalar
 * helpers.
 */
using System;
using LitJson;

public class ConvertTry
{
    public static int toInt32(object obj)
    {
        int result = 0;
        if (obj is string)
        {
            // A failed parse leaves result at 0 and is not logged; only the Convert path below
            // logs.
            int.TryParse((string)obj, out result);
            return result;
        }
        try
        {
            result = Convert.ToInt32(obj);
        }
        catch (Exception ex)
        {
            // Conversion failures, such as a non-numeric object or an out-of-range value, are
            // logged and 0 is returned.
            MyLog.LogExption(ex);
        }
        return result;
    }

    public static uint toUInt32(object obj)
    {
        uint result = 0u;
        if (obj is string)
        {
            uint.TryParse((string)obj, out result);
            return result;
        }
        try
        {
            // A negative number makes Convert.ToUInt32 throw, so it is logged and returned as 0.
            result = Convert.ToUInt32(obj);
        }
        catch (Exception ex)
        {
            MyLog.LogExption(ex);
        }
        return result;
    }

    public static int[] toInt32Arr(string str)
    {
        // Empty pieces parse to 0, so "1,,3" gives [1, 0, 3].
        string[] array = str.Split(new char[]
        {
            ','
        });
        int[] values = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            values[i] = ConvertTry.toInt32(array[i]);
        }
        return values;
    }

    public static float toFloat(object obj)
    {
        float result = 0f;

        if (obj is string)
        {
            float.TryParse((string)obj, out result);
            return result;
        }
        // Unlike the integer helpers, this call has no try block, so a conversion exception
        // reaches the caller.
        result = Convert.ToSingle(obj);

        return result;
    }

    public static float[] toFloatArr(string str)
    {
        string[] array = str.Split(new char[]
        {
            ','
        });
        float[] values = new float[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            values[i] = ConvertTry.toFloat(array[i]);
        }
        return values;
    }

    public static int jsonData2Int32(JsonData json)
    {
        int result = -1;
        // -1 marks text that does not parse as an int.
        if (!int.TryParse(json.ToString(), out result))
        {
            result = -1;
        }
        return result;
    }

    /// <summary>
    /// A JSON boolean gives its own value; otherwise any value but 0 counts as true.
    /// </summary>
    public static bool jsonData2Bool(JsonData json)
    {
        if (json.IsBoolean)
        {
            return (bool)json;
        }
        int num = ConvertTry.jsonData2Int32(json);
        // An unparseable value is flagged here but still counts as true, since -1 is not 0.
        MyLog.Asset(num != -1, "something wrong in the excel file");
        if (num == 0)
        {
            return false;
        }
        return true;
    }
}
