using System;
using UnityEngine;

/// <summary>
/// The game's log: levels 0 normal, 1 warning, 2 error, 3 exception. A level whose levelFiltArr
/// entry is false is dropped; with enableDebug off only errors and exceptions are written.
/// </summary>
public class MyLog
{
    public static bool enableDebug = true;
    public static bool[] levelFiltArr = new bool[] { true, true, true, true };

    static bool canLog(int level)
    {
        if (!levelFiltArr[level])
        {
            return false;
        }
        return enableDebug || level >= 2;
    }

    public static void LogNormal(object mes)
    {
        if (canLog(0))
        {
            Debug.Log(mes);
        }
    }

    public static void LogWarning(object mes)
    {
        if (canLog(1))
        {
            Debug.LogWarning(mes);
        }
    }

    public static void LogError(object mes)
    {
        if (canLog(2))
        {
            Debug.LogError(mes);
        }
    }

    public static void LogExption(Exception e)
    {
        if (canLog(3))
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Logs mes as an error when condition is false.
    /// </summary>
    public static void Asset(bool condition, string mes)
    {
        if (!condition)
        {
            LogError("Asset failed: " + mes);
        }
    }
}
