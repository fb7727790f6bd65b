/*
 * Holds the social service's local state: a lazily created singleton with the player's own
 * profile, a profile cache keyed by uuid and an image cache keyed by image id. Every request only
 * forwards its arguments to the current Android activity through CallFnChatAndroidFunction and
 * changes nothing here. The caches change only when setFnChatUserData or setImgData is called with
 * an answer. Icons asked for before their profile has an avatar wait in _waitIcons.
 * checkfetchUserInfoAndSetIcon sets them, so it must run after the answering profile has been
 * stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The SDK's social service: user profiles, photo galleries, likes and the home, social and
/// relation pages. Requests go to the Android activity; the answers come back through
/// FNSdkCallbackUnity, which stores them here. Off Android there is no activity, so requests go
/// nowhere, as in FNSdk.
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class FnChat
{
    /// <summary>
    /// Every field starts as an empty string. A fresh record therefore has no avatar, which
    /// fetchUserInfoAndSetIcon treats as not yet known.
    /// </summary>
    public class FnChatUserData
    {
        public string uuid = string.Empty;
        public string nick = string.Empty;
        public string avatar = string.Empty;
        public string sex = string.Empty;
        public string addr = string.Empty;
        public string level = string.Empty;
    }

    public class FnChatImageData
    {
        public string imgId;
        public string timeStr;
        public string url;
        public string uuid;
        public string isUp;
        /// <summary>
        /// "1" approved, "0" waiting for review, "-1" refused, "-2" deleted.
        /// </summary>
        public string status;
        public string viewNum;
        public string upNum;
    }

    public class FnChatFullUserData
    {
        /// <summary>
        /// Starts as an empty record, so a full profile never has a null uData, even before its
        /// profile answer arrives.
        /// </summary>
        public FnChatUserData uData = new FnChatUserData();
        public List<FnChatImageData> imgDataList = new List<FnChatImageData>();
    }

    public class fetchePhotoResult
    {
        public string uuid;
        public List<FnChatImageData> list;
    }

    private static FnChat _instance;

    public static FnChat instance
    {
        get
        {
            // Built on first access; the constructor looks up the activity once, at that moment.
            if (_instance == null)
            {
                _instance = new FnChat();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Stays null off Android, so every request returns false there.
    /// </summary>
    private AndroidJavaObject javaObject = null;

    public bool isInited;
    public bool isLoginded;
    /// <summary>
    /// Checked before _users in getFnChatFullUserData, so the player's own profile is answered from
    /// here and never stored in _users.
    /// </summary>
    public FnChatFullUserData me = new FnChatFullUserData();
    public List<string> defaultImgList = new List<string>();

    private Dictionary<string, FnChatFullUserData> _users = new Dictionary<string, FnChatFullUserData>();
    private Dictionary<string, FnChatImageData> _imgs = new Dictionary<string, FnChatImageData>();
    /// <summary>
    /// Icons waiting for a profile: uuid to the sprites to set once its avatar is known.
    /// </summary>
    private Dictionary<string, List<UISprite>> _waitIcons = new Dictionary<string, List<UISprite>>();

    public FnChat()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // UnityPlayer.currentActivity is the static field through which Unity exposes its
            // running activity.
            javaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    /// <summary>
    /// The social uuid of a game player: server id and player id.
    /// </summary>
    public static string getMeUUid(int uid)
    {
        // For example, server id 3 and player id 1001 give "3_1001".
        return GameData.itn.svrData.sID + "_" + uid;
    }

    public static string getMeUUid()
    {
        return getMeUUid(GameData.itn.mp.id);
    }

    public static string getSexStr(int sex)
    {
        // Only 0 maps to "male"; any other value, 1 or otherwise, gives "female".
        return sex == 0 ? "male" : "female";
    }

    public static string getBoolStr(bool value)
    {
        return value ? "true" : "false";
    }

    public static bool getBoolStrValue(string value)
    {
        // Only the exact lowercase "true" is true; "True", an empty string or null give false.
        return value == "true";
    }

    /// <summary>
    /// Returns true only when the Java call ran without throwing. It returns false off Android, and
    /// also when the call throws; the exception is logged and not rethrown.
    /// </summary>
    public bool CallFnChatAndroidFunction(string funname, params object[] args)
    {
        if (null != javaObject)
        {
            try
            {
                javaObject.Call(funname, args);
                return true;
            }
            catch (Exception e)
            {
                MyLog.LogExption(e);
            }
        }
        return false;
    }

    public FnChatFullUserData getFnChatFullUserData(string uuid)
    {
        if (uuid == me.uData.uuid)
        {
            return me;
        }
        FnChatFullUserData fuData = null;
        _users.TryGetValue(uuid, out fuData);
        return fuData;
    }

    /// <summary>
    /// Stores a profile under its uuid, keeping the photos already known for it.
    /// </summary>
    public FnChatFullUserData setFnChatUserData(FnChatUserData uData)
    {
        // For the player's own uuid this finds me, so the new profile replaces me.uData rather
        // than adding an entry to _users.
        FnChatFullUserData fuData = getFnChatFullUserData(uData.uuid);
        if (fuData == null)
        {
            fuData = new FnChatFullUserData();
            _users[uData.uuid] = fuData;
        }
        // Only the profile part is swapped; the gallery already collected for this uuid stays.
        fuData.uData = uData;
        return fuData;
    }

    public FnChatImageData getImgByImgId(string imgId)
    {
        FnChatImageData img = null;
        _imgs.TryGetValue(imgId, out img);
        return img;
    }

    /// <summary>
    /// Keeps one record per image id. A deleted image (status "-2") leaves the cache and its
    /// owner's gallery, and null is returned for it.
    /// </summary>
    public FnChatImageData setImgData(FnChatImageData img)
    {
        if (img.status == "-2")
        {
            _imgs.Remove(img.imgId);
            FnChatFullUserData fuData = getFnChatFullUserData(img.uuid);
            if (fuData != null)
            {
                fuData.imgDataList.Remove(img);
            }
            return null;
        }
        // A later record with the same image id replaces the cached one.
        _imgs[img.imgId] = img;
        return img;
    }

    public void fetchUserInfoAndSetIcon(string uuid, UISprite icon)
    {
        FnChatFullUserData fuData = getFnChatFullUserData(uuid);
        // With a cached avatar the icon is set at once and no request is made.
        if (fuData != null && !string.IsNullOrEmpty(fuData.uData.avatar))
        {
            IconMananger.instance.updatePlayerFaceIcon(icon, fuData.uData.avatar, true);
            return;
        }
        if (!_waitIcons.ContainsKey(uuid))
        {
            _waitIcons[uuid] = new List<UISprite>();
        }
        // The same sprite may be queued more than once. A request goes out on every call, even
        // when the uuid is already waiting.
        _waitIcons[uuid].Add(icon);
        CallFnChatAndroidFunction("fetchUserInfo", uuid);
    }

    /// <summary>
    /// Sets the waiting icons whose profile has arrived since.
    /// </summary>
    public void checkfetchUserInfoAndSetIcon()
    {
        // Finished keys are collected and removed after the loop, because removing from a
        // Dictionary while enumerating it throws.
        List<string> done = new List<string>();
        foreach (KeyValuePair<string, List<UISprite>> kv in _waitIcons)
        {
            FnChatFullUserData fuData = getFnChatFullUserData(kv.Key);
            if (fuData == null || string.IsNullOrEmpty(fuData.uData.avatar))
            {
                continue;
            }
            for (int i = 0; i < kv.Value.Count; i++)
            {
                // A sprite destroyed while waiting compares equal to null under Unity's object
                // equality, so it is skipped.
                if (kv.Value[i] != null)
                {
                    IconMananger.instance.updatePlayerFaceIcon(kv.Value[i], fuData.uData.avatar, true);
                }
            }
            // Only uuids whose avatar has arrived leave the queue; the others keep waiting for a
            // later check.
            done.Add(kv.Key);
        }
        for (int i = 0; i < done.Count; i++)
        {
            _waitIcons.Remove(done[i]);
        }
    }

    public void updateUserInfo(string uuid, string nick, string avatar, string sex, string addr, string level)
    {
        // Nothing is cached here; me changes only when an answer is stored through
        // setFnChatUserData.
        CallFnChatAndroidFunction("updateUserInfo", uuid, nick, avatar, sex, addr, level);
    }

    public void fetchDefaultAvatarList()
    {
        CallFnChatAndroidFunction("fetchDefaultAvatarList");
    }

    public void fetchPhotoList(string uuid)
    {
        CallFnChatAndroidFunction("fetchPhotoList", uuid);
    }

    public void uploadPhoto(string path, string type)
    {
        CallFnChatAndroidFunction("uploadPhoto", path, type);
    }

    public void upPhoto(string imgId, string isUp)
    {
        CallFnChatAndroidFunction("upPhoto", imgId, isUp);
    }

    public void deletePhoto(string imgId)
    {
        CallFnChatAndroidFunction("deletePhoto", imgId);
    }

    public void showHomePage(string uuid)
    {
        CallFnChatAndroidFunction("showHomePage", uuid);
    }

    public void showSocialPage()
    {
        CallFnChatAndroidFunction("showSocialPage");
    }

    public void fetchRelationList(string page, string type, string uuid, string order, string ext)
    {
        // The five strings are passed on in this order, unchecked.
        CallFnChatAndroidFunction("fetchRelationList", page, type, uuid, order, ext);
    }
}
