/*
 * Bridges Unity and the Android host. Static helpers call methods, or read and set static string
 * fields, on the current UnityPlayer activity through JNI, and write to the Android log. Each
 * returns early, or returns a default, in the Windows editor, and logs a failed Java call instead
 * of throwing. Instance methods take string messages: record results go to a ChatUIRecordUI on
 * curRecordObj and log strings go to the debug panel. sendUinityMes forwards a message to a named
 * scene object.
 */
using System;
using UnityEngine;

[System.Reflection.Obfuscation(Exclude=true)]
public class MobileControl : MonoBehaviour
{

    public static SimpleDelegate.StrDelegate recordCallback;

    /// <summary>
    /// The object whose ChatUIRecordUI, if it has one, receives the next record result;
    /// recordResult does nothing while this is null.
    /// </summary>
    public static GameObject curRecordObj;

    public static string CallerFightRecord = "fight_record";
    public static string CallerChatRecord = "chat_record";
    /**
     * "voicedata#爆炸"
     * filename##voicedata#爆炸
     */
    public void recordResult(string mes)
    {
        string[] strs = mes.Split(FNSdkCallbackUnity.SeparatorChar);
        if (curRecordObj != null)
        {
            FightUI fu = curRecordObj.GetComponent<FightUI>();
            
            ChatUIRecordUI chatRecordUI = curRecordObj.GetComponent<ChatUIRecordUI>();
            // Only a ChatUIRecordUI on the current object gets the result, and it receives the
            // whole message string as it arrived.
            if(chatRecordUI!=null)
            {
                chatRecordUI.recordResult(mes);
            }
        }
    }

    public void logMes(string mes)
    {
        DebugPanel.addStr(mes);
    }

    /// <summary>
    /// When true, every call, get and set toward the activity is logged as a warning first, in the
    /// editor too.
    /// </summary>
    public static bool traceMes = true;

    public static void logMobileMes(string mes, string tag = "")
    {
        // Only the Windows editor returns early; on every other platform the JNI call is
        // attempted.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("android.util.Log");

            // Calls Android's static Log.i(tag, message), so the message appears at info level
            // under the given tag.
            jc.CallStatic("i", tag, mes);

        }
        catch (Exception e)
        {
            MyLog.LogWarning("log mobile error:" + e.Message);
            MyLog.LogExption(e);
        }


    }


    /// <summary>
    /// Invokes a void activity method by name with the given arguments; failures are logged and
    /// swallowed, so the caller gets no sign that the call failed.
    /// </summary>
    public static void callCurActivity(string mName, params object[] p)
    {
        if (traceMes)
        {
            MyLog.LogWarning("unity call mobile :" + mName + " " + p.traceArrStr());
        }


        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        try
        {
            //安卓的方法
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // currentActivity is UnityPlayer's static field holding the running activity.
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call(mName, p);
        }
        catch (Exception e)
        {
            MyLog.LogWarning("call mobile activity error:" + e.Message+"\n metho:"+mName);
            MyLog.LogExption(e);
        }
    }

    /// <summary>
    /// Works like the void overload but returns the Java result converted to RunType. The editor
    /// and any failure both give default(RunType), such as 0 for int or null for string, which
    /// looks the same as a real result of that value.
    /// </summary>
    public static RunType callCurActivity<RunType>(string mName, params object[] p)
    {
        if (traceMes)
        {
            MyLog.LogWarning("call mobile :" + mName + " " + p);
        }
        

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return default(RunType);
        }

        try
        {
            //安卓的方法
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<RunType>(mName, p);
        }
        catch (Exception e)
        {
            MyLog.LogWarning("call mobile activity error:" + e.Message + "\n metho:" + mName);
            MyLog.LogExption(e);
            return default(RunType);
        }
    }

    /// <summary>
    /// Writes v into the static string field named mName, reached through the activity object.
    /// </summary>
    public static void setCurActivity(string mName,string v)
    {
        if (traceMes)
        {
            MyLog.LogWarning("set mobile :" + mName + " " + v);
        }
        

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        try
        {
            //安卓的方法
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.SetStatic<string>(mName, v);
        }
        catch (Exception e)
        {
            MyLog.LogWarning("set mobile activity error:" + e.Message + "\n metho:" + mName);
            MyLog.LogExption(e);
        }
    }

    /// <summary>
    /// Reads a static string field by name; gives null in the editor or on failure.
    /// </summary>
    public static string getCurActivityProperty(string pName)
    {
        if (traceMes)
        {
            MyLog.LogWarning("get mobile :" + pName);
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return null;
        }

        try
        {
            //安卓的方法
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.GetStatic<string>(pName);
        }
        catch (Exception e)
        {
            MyLog.LogWarning("get mobile activity error:" + e.Message + "\n metho:" + pName);
            MyLog.LogExption(e);
            return null;
        }
    }

    /// <summary>
    /// Finds an active scene object by hierarchy path and calls the named method on its components
    /// through SendMessage; nothing happens when no object matches.
    /// </summary>
    public static void sendUinityMes(string path, string methe)
    {
        MyLog.LogWarning("sendUinityMes:" + path + " method:" + methe);
        GameObject go = GameObject.Find(path);
        if (go)
        {
            go.SendMessage(methe);
        }
    }


}
