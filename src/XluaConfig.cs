/*
 * Declares xLua's code-generation and hotfix configuration as static lists that xLua's tooling
 * finds through their attributes. The first list names C# types Lua scripts call, and the second
 * names delegate and interface types C# uses to hold Lua functions. The third names members to
 * leave out of generated wrappers, and the last names classes open to Lua hotfix patches. None of
 * this runs game logic; generated code reflects changes here only after xLua's generation step
 * runs again.
 */
using System.Collections.Generic;
using System;
using XLua;

public class XluaConfig
{
    /// <summary>
    /// Lists types for which xLua generates wrapper code, so Lua reaches their members without
    /// reflection. The list mixes UnityEngine types, closed generic collections,
    /// Action&lt;string&gt;, NGUI widgets and tweens, and MyLog. A type Lua uses that is not listed
    /// stays reachable through xLua's reflection path, only more slowly and with more allocation.
    /// Generic collections must be listed with their exact type arguments, because each closed
    /// generic is a separate type.
    /// </summary>
    [LuaCallCSharp(XLua.GenFlag.No)]
    public static List<Type> LuaCallCSharp = new List<System.Type>()
    {
            typeof(System.Object),
            typeof(UnityEngine.Object),
            typeof(UnityEngine.Vector2),
            typeof(UnityEngine.Vector3),
            typeof(UnityEngine.Vector4),
            typeof(UnityEngine.Quaternion),
            typeof(UnityEngine.Color),
            typeof(UnityEngine.Ray),
            typeof(UnityEngine.Bounds),
            typeof(UnityEngine.Ray2D),
            typeof(UnityEngine.Time),
            typeof(UnityEngine.GameObject),
            typeof(UnityEngine.Component),
            typeof(UnityEngine.Behaviour),
            typeof(UnityEngine.Transform),
            typeof(UnityEngine.Resources),
            typeof(UnityEngine.TextAsset),
            typeof(UnityEngine.Keyframe),
            typeof(UnityEngine.AnimationCurve),
            typeof(UnityEngine.AnimationClip),
            typeof(UnityEngine.MonoBehaviour),
            typeof(UnityEngine.ParticleSystem),
            typeof(UnityEngine.SkinnedMeshRenderer),
            typeof(UnityEngine.Renderer),
            typeof(UnityEngine.WWW),
            typeof(List<int>),
            typeof(Action<string>),
            typeof(UnityEngine.Debug),
            typeof(UnityEngine.Camera),
            typeof(MyLog),
            typeof(List<string>),
            typeof(List<int>),
            typeof(List<UnityEngine.GameObject>),
            typeof(List<string>),
            typeof(List<string>),
            typeof(Dictionary<string,int>),
            typeof(Dictionary<string,UnityEngine.GameObject>),
            typeof(Dictionary<string,object>),
            typeof(Dictionary<string,int>),
            typeof(Dictionary<string,int>),
            typeof(Dictionary<int,string>),

            typeof(UI2DSprite),
            typeof(UI2DSpriteAnimation),
            typeof(UIAnchor),
            typeof(UIAtlas),
            typeof(UICamera),
            typeof(UIColorPicker),
            typeof(UIFont),
            typeof(UIInput),
            typeof(UILabel),
            typeof(UILocalize),
            typeof(UIOrthoCamera),
            typeof(UIPanel),
            typeof(UIRoot),
            typeof(UISprite),
            typeof(UISpriteAnimation),
            typeof(UISpriteData),
            typeof(UIStretch),
            typeof(UITextList),
            typeof(UITexture),
            typeof(UITooltip),
            typeof(UIViewport),

            typeof(AnimatedAlpha),
            typeof(AnimatedColor),
            typeof(AnimatedWidget),
            typeof(SpringPosition),
             typeof(TweenAlpha),
             typeof(TweenColor),
             typeof(TweenFill),
             typeof(TweenFOV),
             typeof(TweenHeight),
             typeof(TweenOrthoSize),
             typeof(TweenPosArr),
             typeof(TweenPosition),
            typeof(TweenRotation),
             typeof(TweenScale),
             typeof(TweenTransform),
             typeof(TweenVolume),
             typeof(TweenWidth),
            typeof(UITweener),

            typeof(NGUIDebug),
            typeof(NGUIMath),
            typeof(NGUITools),
            typeof(UIEventListener),
            typeof(UIGeometry),
            typeof(UIRect),
            typeof(UIWidget),
            typeof(UIButton),
            typeof(UIButtonColor),
            typeof(UIButtonScale),
            typeof(UICenterOnChild),
            typeof(UICenterOnClick),
            typeof(UIEventListener),
            typeof(UIGrid),
            typeof(UIPlaySound),
            typeof(UIPopupList),
            typeof(UIScrollBar),
            typeof(UIScrollView),
            typeof(UISlider),
            typeof(UITable),
            typeof(UIToggle),

    };

    /// <summary>
    /// Delegate and interface types that xLua must generate bridges for, so a Lua function can be
    /// turned into them from C#. Examples are storing a Lua callback in an Action&lt;double&gt; or
    /// driving a Lua coroutine through IEnumerator. Once code is generated, converting a Lua
    /// function to a delegate type missing here fails at runtime. Each new callback signature
    /// received from Lua therefore needs an entry.
    /// </summary>
    [CSharpCallLua]
    public static List<Type> CSharpCallLua = new List<Type>() {
            typeof(Action),
            typeof(Func<double, double, double>),
            typeof(Action<string>),
            typeof(Action<double>),
            typeof(UnityEngine.Events.UnityAction),
            typeof(System.Collections.IEnumerator),
     };

    /// <summary>
    /// Members the generator leaves out of wrapper code. Each inner list gives a type's full name
    /// and a member name. Any further strings are parameter type full names that select one
    /// overload, as with the AccessControl overloads of FileInfo and DirectoryInfo, so other
    /// overloads with the same name are still wrapped.
    /// </summary>
    [BlackList]
    public static List<List<string>> BlackList = new List<List<string>>()  {
                new List<string>(){"UnityEngine.WWW", "movie"},
                new List<string>{"UnityEngine.Texture2D", "alphaIsTransparency"},
                new List<string>{"UnityEngine.Security", "GetChainOfTrustValue"},
                new List<string>{"UnityEngine.CanvasRenderer", "onRequestRebuild"},
                new List<string>{"UnityEngine.Light", "areaSize"},
                new List<string>{"UnityEngine.AnimatorOverrideController", "PerformOverrideClipListCleanup"},
                new List<string>{"UnityEngine.Application", "ExternalEval"},
                new List<string>{"UnityEngine.GameObject", "networkView"}, //4.6.2 not support
                new List<string>{"UnityEngine.Component", "networkView"},  //4.6.2 not support
                new List<string>() {"System.IO.FileInfo", "GetAccessControl", "System.Security.AccessControl.AccessControlSections"},
                new List<string>() {"System.IO.FileInfo", "SetAccessControl", "System.Security.AccessControl.FileSecurity"},
                new List<string>() {"System.IO.DirectoryInfo", "GetAccessControl", "System.Security.AccessControl.AccessControlSections"},
                new List<string>() {"System.IO.DirectoryInfo", "SetAccessControl", "System.Security.AccessControl.DirectorySecurity"},
                new List<string>() {"System.IO.DirectoryInfo", "CreateSubdirectory", "System.String", "System.Security.AccessControl.DirectorySecurity"},
                new List<string>() {"System.IO.DirectoryInfo", "Create", "System.Security.AccessControl.DirectorySecurity"},
                new List<string>(){"UnityEngine.MonoBehaviour", "runInEditMode"},
                }; 

    /// <summary>
    /// Classes into which xLua's hotfix injection inserts hooks, letting Lua scripts replace their
    /// methods at runtime; injection happens only in builds with xLua's HOTFIX_ENABLE define.
    /// Covered here are the listed MainUI, FightUI, chat, team dungeon, tank actor, tank factory
    /// and FNSdk classes. A class absent from this list cannot be patched from Lua.
    /// </summary>
    [Hotfix(XLua.HotfixFlag.Stateless)]
    public static List<Type> by_field = new List<Type>(){
        typeof(MainUIBaoxiangUI),
        typeof(MainUIBaoxiangUI.BaoxiangItem),
        typeof(FightUI),
        typeof(TeamDungeonController),
        typeof(GameActorTank),
        typeof(GameActorTankSkillController),
        typeof(GameActorTankCannon),
        typeof(ActorBulletAction),

        typeof(MainUIBaoxiangUI),
        typeof(MainUIGameTeamUI),
        typeof(MainUIMallView),
        typeof(MainUITeamInviteFriendUI),
        typeof(MainUI),
        typeof(MainFightEnterUI),
        
        typeof(ChatUIMain),
		typeof(ChatRecordUtil),
        typeof(ChatUIMainItem),
        typeof(ChatUIViewUI),
        typeof(FightHeadIconUI),
        typeof(FightMiniMap),
        typeof(FightUIChatMotionUI),
        typeof(FightUIChatUI),
        typeof(FightUICommonPart),
        typeof(FightUIKillInfoUI),
        typeof(FightUIOccupyUI),
        typeof(FightUIProtyGrowUI),
        typeof(FightUIQuickSignle),
        typeof(FightUIRankUI),
        typeof(FightUITankSelect),
        typeof(FightUITankSelectTeam),
        typeof(FightUITopTipUI),
        typeof(FightUIWatchUI),
        typeof(TeamDungeonController),
        typeof(TeamDungeonPlayerInfo),
        typeof(MobileControl),

        typeof(FnChat), 
        typeof(FNSdk), 
        typeof(FNSdkAndroidFunction), 
        typeof(FNSdkCallbackUnity),
         
        typeof(AutoCreateTankFactoryUI),
        typeof(TankFactoryEquipUI),
        typeof(TankFactorySkinUI),
        typeof(TankFactoryTailUI),
        typeof(TankFactoryUI),
    };
}
