using System.Collections.Generic;

public class HttpUtil
{
    /// <summary>
    /// "a=1&amp;b=2" gives {a:1, b:2}; a pair without '=' gets an empty value, and a later key
    /// replaces an earlier one. Null or empty input gives an empty dictionary.
    /// </summary>
    public static Dictionary<string, string> parseQueryStr(string str)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        if (string.IsNullOrEmpty(str))
        {
            return dic;
        }
        string[] pairs = str.Split('&');
        for (int i = 0; i < pairs.Length; i++)
        {
            if (pairs[i].Length == 0)
            {
                continue;
            }
            int idx = pairs[i].IndexOf('=');
            if (idx < 0)
            {
                dic[pairs[i]] = string.Empty;
            }
            else
            {
                dic[pairs[i].Substring(0, idx)] = pairs[i].Substring(idx + 1);
            }
        }
        return dic;
    }
}
