/*
 * Lazily creates one shared PreData on the first read of instance and returns that same object
 * afterwards.
 */
using UnityEngine;

/*For test update data  params*/
class PreData
{
    static PreData __instance = null;
    public static PreData instance
    {
        get
        {
            if (__instance == null)
            {
                __instance = new PreData();
            }
            return __instance;
        }
    }
}
