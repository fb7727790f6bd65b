/*
 * Names of optional SDK features, used as keys in FNSdkCallbackUnity's support table; each must
 * match the name the SDK sends to FnSdkInitSupprotFunction for its flag to be updated.
 */
using UnityEngine;

[System.Reflection.Obfuscation(Exclude = true)]
public class FNSdkSupportFunction
{
    /// <summary>
    /// These values are all distinct, which the seeding in FNSdkCallbackUnity needs because
    /// Dictionary.Add rejects duplicate keys.
    /// </summary>
    public static string FUNC_showUserCenter            = "showUserCenter";
    public static string FUNC_showGameCenter            = "showGameCenter";
    public static string FUNC_showFloatBar              = "showFloatBar";
    public static string FUNC_hideFloatBar              = "hideFloatBar";
    public static string FUNC_logout                    = "logout";
    public static string FUNC_switchUser                = "switchUser";
    public static string FUNC_showBBS                   = "showBBS";
    public static string FUNC_showPlatformExitDialog    = "showPlatformExitDialog";
}
