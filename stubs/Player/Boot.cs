// The host's part (stubs/Player): what Unity does for the game and no more. Start builds what the boot
// scene would hold; Frames runs the engine's frames at the game's frame rate; Run does one command of
// the touch screen; Screen prints the active UI tree. The Player program and the tests use the same.
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Boot
{
    const int defaultFrameRate = 30;
    static Stopwatch _clock = Stopwatch.StartNew();
    static double _lastFrameTime;

    /// <summary>
    /// The NGUI root UI with its two cameras, then GameController with its settings (load from
    /// bundles, mobile login as the phone build has it or off), its children mobile and AudioManager
    /// (background, UI and their second sources), and GameModeController, which wakes last.
    /// </summary>
    public static void Start(bool mobileLogin = false)
    {
        GameObject ui = new GameObject("UI");
        ui.AddComponent<UIRoot>();
        GameObject uiCamera = new GameObject("UICamera");
        uiCamera.transform.parent = ui.transform;
        uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<UICamera>();
        GameObject effectCamera = new GameObject("UI3DEffectCamera");
        effectCamera.transform.parent = ui.transform;
        effectCamera.AddComponent<Camera>();

        GameObject game = new GameObject("GameController");
        game.SetActive(false);
        ParamMono setting = game.AddComponent<ParamMono>();
        setting.paramName = "GameSettingInitData";
        setting.kps = new ParamMonoKPData[0];
        setting.kpsSimple = new ParamMonoKPDataSimple[] { boolSetting("loadResFromBundle", true), boolSetting("mobileLogin", mobileLogin) };
        new GameObject("mobile").transform.parent = game.transform;
        GameObject audio = new GameObject("AudioManager");
        audio.transform.parent = game.transform;
        for (int i = 0; i < 4; i++)
        {
            audio.AddComponent<AudioSource>();
        }
        game.AddComponent<GameModeController>();
        game.SetActive(true);
    }

    static ParamMonoKPDataSimple boolSetting(string key, bool value)
    {
        ParamMonoKPDataSimple kp = new ParamMonoKPDataSimple();
        kp.key = key;
        kp.boolValue = value;
        return kp;
    }

    /// <summary>
    /// Points the game info's server list and notice at a stand-in server the host started (with
    /// the Player or in a test) in place of the addresses in StreamingAssets: has the game read its
    /// game info (once) now, before the preloading screen that asks for the list with mobile login.
    /// </summary>
    public static void UseServer(string svrUrl, string noticeUrl)
    {
        GameResUpdateMan.instance.initConfig();
        GameResUpdateMan.instance.gameInfo.svrUrl = svrUrl;
        GameResUpdateMan.instance.gameInfo.noticeUrl = noticeUrl;
    }

    /// <summary>
    /// n frames, each when its time has come at Application.targetFrameRate (30 when unset), with
    /// the real time passed as its deltaTime.
    /// </summary>
    public static void Frames(int n)
    {
        for (int i = 0; i < n && !EngineHost.quitRequested; i++)
        {
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : defaultFrameRate;
            double wait = _lastFrameTime + 1.0 / rate - _clock.Elapsed.TotalSeconds;
            if (wait > 0)
            {
                Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            double now = _clock.Elapsed.TotalSeconds;
            EngineHost.RunFrame((float)Math.Min(now - _lastFrameTime, 1.0));
            _lastFrameTime = now;
        }
    }

    /// <summary>
    /// Frames until done() holds, at most maxFrames; whether it came to hold.
    /// </summary>
    public static bool FramesUntil(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            Frames(1);
        }
        return done();
    }

    /// <summary>
    /// One command of the touch screen; what it prints, or null.
    ///   click PATH         OnPress and OnClick to the object at PATH (as GameObject.Find takes it)
    ///   click PATH#N[/SUB] the N-th (from 0) of the active objects at PATH that share its name (or SUB under it)
    ///   type PATH TEXT     the UIInput at PATH (or PATH#N[/SUB]) takes TEXT as its value
    ///   submit PATH        the UIInput at PATH (or PATH#N[/SUB]) submits
    ///   key NAME           the key (a KeyCode name, e.g. Escape) goes down in the next frame
    ///   drag PATH DX DY [N] a finger presses the object at PATH and drags it by DX DY; with N it lets
    ///                      go after N frames, without N it stays down (drag PATH 0 0 0 lets go)
    ///   wait N             N frames pass
    ///   screen             the active UI tree
    ///   quit               Application.Quit
    /// </summary>
    public static string Run(string command)
    {
        string[] words = command.Trim().Split(new char[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "":
                return null;
            case "click":
                if (arg.LastIndexOf('#') < 0)
                {
                    return UICamera.Click(arg) ? null : "nothing to click at " + arg;
                }
                GameObject target = at(arg);
                if (target == null)
                {
                    return "nothing to click at " + arg;
                }
                UICamera.Click(target);
                return null;
            case "type":
            case "submit":
                string[] pathText = arg.Split(new char[] { ' ' }, 2);
                GameObject go = at(pathText[0]);
                UIInput input = go == null ? null : go.GetComponent<UIInput>();
                if (input == null)
                {
                    return "no input at " + pathText[0];
                }
                if (words[0] == "type")
                {
                    input.value = pathText.Length > 1 ? pathText[1] : string.Empty;
                }
                else
                {
                    input.Submit();
                }
                return null;
            case "key":
                EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                return null;
            case "drag":
                string[] pathMove = arg.Split(' ');
                GameObject stick = GameObject.Find(pathMove[0]);
                if (stick == null || pathMove.Length < 3)
                {
                    return "nothing to drag at " + pathMove[0];
                }
                UICamera.Press(stick, true);
                UICamera.Drag(stick, new Vector2(int.Parse(pathMove[1]), int.Parse(pathMove[2])));
                if (pathMove.Length > 3)
                {
                    Frames(int.Parse(pathMove[3]));
                    UICamera.Press(stick, false);
                }
                return null;
            case "wait":
                Frames(int.Parse(arg));
                return null;
            case "screen":
                return Screen();
            case "quit":
                Application.Quit();
                return null;
        }
        return "unknown command " + words[0];
    }

    /// <summary>
    /// The object at PATH (as GameObject.Find takes it), or at PATH#N[/SUB]: the N-th (from 0) of the
    /// active objects at PATH that share its name, or SUB under it; null when there is none.
    /// </summary>
    static GameObject at(string path)
    {
        int hash = path.LastIndexOf('#');
        if (hash < 0)
        {
            return GameObject.Find(path);
        }
        string[] nthRest = path.Substring(hash + 1).Split(new char[] { '/' }, 2);
        int n;
        GameObject nth = int.TryParse(nthRest[0], out n) ? nthNamed(path.Substring(0, hash), n) : null;
        Transform target = nth == null ? null : nthRest.Length > 1 ? nth.transform.Find(nthRest[1]) : nth.transform;
        return target == null ? null : target.gameObject;
    }

    /// <summary>
    /// The n-th (from 0) active child named as the path's last part under the object at the rest of the
    /// path: rows cloned from one template share their name.
    /// </summary>
    static GameObject nthNamed(string path, int n)
    {
        int slash = path.LastIndexOf('/');
        GameObject parent = slash < 0 ? null : GameObject.Find(path.Substring(0, slash));
        if (parent == null)
        {
            return null;
        }
        string name = path.Substring(slash + 1);
        foreach (Transform child in parent.transform)
        {
            if (child.name == name && child.gameObject.activeInHierarchy && n-- == 0)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// The active objects under UI, indented by level, each with its label's text in quotes and its
    /// sprite's name in brackets where a player sees them.
    /// </summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        GameObject ui = GameObject.Find("UI");
        if (ui != null)
        {
            printTree(ui.transform, 0, 1f, sb);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Whether a player sees the widget: it is there and switched on, and the alpha of its own and its
    /// parents' widgets and panels leaves it not faded out.
    /// </summary>
    static bool shown(UIWidget widget, float alpha)
    {
        return widget != null && widget.enabled && alpha > 0f;
    }

    static void printTree(Transform tf, int level, float alpha, StringBuilder sb)
    {
        foreach (UIRect rect in tf.GetComponents<UIRect>())
        {
            alpha *= rect.alpha;
        }
        sb.Append(' ', level * 2).Append(tf.name);
        UILabel label = tf.GetComponent<UILabel>();
        if (shown(label, alpha))
        {
            sb.Append(" \"").Append(label.text).Append('"');
        }
        UISprite sprite = tf.GetComponent<UISprite>();
        if (shown(sprite, alpha))
        {
            sb.Append(" [").Append(sprite.spriteName).Append(']');
        }
        sb.Append('\n');
        for (int i = 0; i < tf.childCount; i++)
        {
            Transform child = tf.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                printTree(child, level + 1, alpha, sb);
            }
        }
    }
}
