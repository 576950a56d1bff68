// The start: builds the game's scene from the real classes (the scene files can't be had), runs the title and
// login flow against the game server, then the main game on the Unity stand-in's player loop, and carries out
// the player's commands (call, type, show, wait, back, quit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    // the managers of the main scene, in the order the scene holds them
    public static readonly Type[] Managers =
    {
        typeof(ServerManager), typeof(DataManager), typeof(LocalManager), typeof(DummyServerDataForDebug), typeof(TimerManager),
        typeof(SpriteManager), typeof(SoundManager), typeof(LangsManager1), typeof(LangsManager2), typeof(Manager_Menu), typeof(Manager_Popup),
        typeof(Manager_StagePlay), typeof(Manager_Shop), typeof(PurchasingManager), typeof(AdsMananger), typeof(Manager_Click),
        typeof(FcmManager), typeof(GpgsManager), typeof(AppsflyerManager), typeof(Door),
    };

    public readonly List<GameObject> Roots = new List<GameObject>();
    public TextWriter Out = Console.Out;

    public void Build()
    {
        EngineLoop.Loading = true;
        RegisterResources(FindFolder("src/Resources"));
        GameData.Load();
        SceneParts.Define();
        SceneBattle.Define();
        foreach (Type t in Managers)
        {
            var go = new GameObject(t.Name);
            Roots.Add(go);
            SceneWiring.Register(go.AddComponent(t));
        }
        Singleton<LocalManager>.Instance.LoadStaticData();
        foreach (GameObject go in Roots.ToArray())
            foreach (Component c in go.GetComponents<MonoBehaviour>())
                SceneWiring.Wire(c);
        SceneParts.Prefabs();
        SceneBattle.Prefabs(Manager_StagePlay.Instance);
        SceneAccount.Prefabs();
        EngineLoop.EndLoading();
        EngineLoop.Step();
    }

    // text assets under src/Resources, registered under their path without the extension
    static void RegisterResources(string root)
    {
        if (root == null) return;
        foreach (string file in Directory.GetFiles(root, "*.txt", SearchOption.AllDirectories))
        {
            string path = Path.ChangeExtension(Path.GetRelativePath(root, file), null).Replace('\\', '/');
            Resources.Register(path, new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) });
        }
    }

    public static string FindFolder(string relative)
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, relative))) return Path.Combine(dir.FullName, relative);
        return null;
    }

    // The title scene's flow: server check, game version, existing user or a new account, then the main game.
    public bool Login()
    {
        Singleton<LocalManager>.Instance.LoadLocalData();
        LanguageData.LoadLanguageData(StatesCurrent.OPT_LANGUAGE);
        if (StatesCurrent.LOGIN_TYPE == "android") Singleton<GpgsManager>.Instance.LogIn(ok => { });
        else
        {
            StatesCurrent.LOGIN_TYPE = "guest";
            StatesCurrent.OS_KIND = "android";
            StatesCurrent.PLAYER_ID = SystemInfo.deviceUniqueIdentifier;
        }
        string check = null, version = null;
        int exist = 0;
        bool created = false, createDone = false;
        Singleton<ServerManager>.Instance.Start_Co_API_SERVER_CHECK(r => check = r ?? "");
        RunUntil(() => check != null, 30);
        Singleton<ServerManager>.Instance.Start_Co_API_GAME_VERSION(r => version = r ?? "");
        RunUntil(() => version != null, 30);
        string[] versionSplit = version.Split('/'); // "100/393": the code, then the newest version of the client
        if (Singleton<ServerManager>.Instance.CheckServerSessionAndChecking(check, versionSplit.Length > 1 ? versionSplit[1] : "")) return false;
        Singleton<ServerManager>.Instance.Start_Co_API_EXIST_USER(r => exist = r);
        RunUntil(() => exist != 0, 30);
        if (exist == 2)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_MEMBER_CREATE(ok => { created = ok; createDone = true; });
            RunUntil(() => createDone, 30);
            if (!created) return false;
        }
        else if (exist != 1) return false;
        Singleton<LocalManager>.Instance.LoadMonsterOrder(); // the monster list in the order the player sorted it on this device
        if (StatesCurrent.IS_LOG_OUT_USER) // signed in again (new install, server change, logout): the title saves the chosen server
        {
            StatesCurrent.SetServerIndex(StatesCurrent.GetServerIndex());
            StatesCurrent.IS_LOG_OUT_USER = false;
            Singleton<LocalManager>.Instance.SaveLogOutUser();
        }
        StartMainGame();
        return true;
    }

    // the main scene after the title: the stage starts
    void StartMainGame()
    {
        StatesCurrent.IS_GAME_START_AND_LOGIN = true;
        // the labels that the main scene's file holds in the player's language (LangsManager1/2 set them again on a language change)
        Try("LangsManager1", () => Singleton<LangsManager1>.Instance.Text_Value_Setting_For_LM1());
        Try("LangsManager2", () => Singleton<LangsManager2>.Instance.Text_Value_Setting_For_LM2());
        // the tail of PurchasingManager.OnInitialized, which runs in the main scene after the login: subscriptions, buff icons, daily gift mail
        SingletonShop<PurchasingManager>.InstancePurchasing.UpdateSubscriptionInfo();
        Manager_Menu.Instance.SendMassageSubDaily();
        Singleton<TimerManager>.Instance.AllTimerStart(); // the game's clocks: buffs, cool-downs, mine, training, tickets (one tick a second)
        StatesCurrent.MAIN_PLAY_MODE = 0; // the title scene leaves the stage in mode 99 (loading); the main game plays the normal stage
        Try("Manager_StagePlay.LoadStage", () => { Manager_StagePlay.Instance.LoadStage(); Manager_Menu.Instance.MainMenu_Buttom_Tap(0); IdleReward.GiveReward(); });
        EngineLoop.Step();
        OpenNotes();
    }

    // the notice and the update note after the login, until the player ticks "don't show again"; each opens once the
    // last popup's opening has ended (an opening under way would close it)
    public void OpenNotes()
    {
        Manager_Popup pop = Singleton<Manager_Popup>.Instance;
        if (Singleton<LocalManager>.Instance.NeedShowNoticeNote())
        {
            RunUntil(() => !pop.GetPopupOpeningState(), 5);
            pop.PopupOpen(1024);
        }
        if (Singleton<LocalManager>.Instance.NeedShowUpdateNote())
        {
            RunUntil(() => !pop.GetPopupOpeningState(), 5);
            pop.PopupOpen(1023);
        }
    }

    // a script's exception is printed and the game goes on, as the engine does in its loop
    static void Try(string what, Action a)
    {
        try { a(); }
        catch (Exception e) { Console.Error.WriteLine("Exception in " + what + ": " + e); }
    }

    public void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += EngineLoop.FrameTime) EngineLoop.Step();
    }

    // ---- the player's commands ----

    public bool Command(string line)
    {
        string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        try
        {
            switch (w[0])
            {
                case "quit": EngineLoop.Quit(); return false; // the game leaves: OnApplicationPause(true), OnApplicationQuit
                case "back": Input.PressBack(); EngineLoop.Step(); break;
                case "wait": EngineLoop.Run(w.Length > 1 ? float.Parse(w[1]) : 1f); break;
                case "show": Out.Write(Show(w.Length > 1 ? string.Join(" ", w.Skip(1)) : null)); break;
                case "call": Call(w[1], w[2].Split(' ', 2)[0], w[2].Split(' ', 2).Length > 1 ? w[2].Split(' ', 2)[1] : null); break;
                case "type": Type(w[1], w.Length > 2 ? w[2] : ""); break;
                default: Out.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (!(e is OutOfMemoryException))
        {
            Out.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException.Message : e.Message));
        }
        return !Application.isQuitRequested;
    }

    public GameObject Find(string name)
    {
        // NAME#N: the N-th (from 0) active object of that name, as list items (clones) share one name
        int hash = name.LastIndexOf('#'), n;
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
            return Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Where(t => t.name == name.Substring(0, hash))
                .Select(t => t.gameObject).Skip(n).FirstOrDefault();
        foreach (GameObject root in Roots)
        {
            if (root.name == name) return root;
            Transform t = root.transform.Find(name);
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        return FindActive(Roots, name) ?? GameObject.Find(name);
    }

    // an object that a button hands over (a popup to open), shown or not
    GameObject FindAny(string name) => Find(name) ?? Roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true))
        .Where(t => t.name == name).Select(t => t.gameObject).FirstOrDefault();

    // the shallowest active object of that name under the roots
    static GameObject FindActive(List<GameObject> roots, string name)
    {
        var level = roots.Select(r => r.transform).ToList();
        while (level.Count > 0)
        {
            var next = new List<Transform>();
            foreach (Transform t in level)
                foreach (Transform c in t)
                {
                    if (!c.gameObject.activeSelf) continue;
                    if (c.name == name) return c.gameObject;
                    next.Add(c);
                }
            level = next;
        }
        return null;
    }

    public void Call(string obj, string method, string arg)
    {
        GameObject go = Find(obj);
        if (go == null) { Out.WriteLine("no such object: " + obj); return; }
        foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != method || ps.Length != (arg == null ? 0 : 1) && !(ps.Length == 1 && ps[0].IsOptional)) continue;
                if (arg != null && ps[0].ParameterType == typeof(GameObject) && FindAny(arg) == null) continue; // an overload by number: PopupOpen 2
                object[] args = ps.Length == 0 ? new object[0] : new[] { arg == null ? ps[0].DefaultValue : Convert(arg, ps[0].ParameterType) };
                object r = m.Invoke(c, args);
                if (r is System.Collections.IEnumerator e) c.StartCoroutine(e);
                TapFrame();
                return;
            }
        }
        Out.WriteLine("no such method: " + obj + " " + method);
    }

    object Convert(string arg, Type t)
    {
        if (t == typeof(string)) return arg;
        if (t.IsEnum) return Enum.Parse(t, arg, true);
        if (t == typeof(GameObject)) return FindAny(arg);
        return System.Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture);
    }

    public void Type(string obj, string text)
    {
        GameObject go = Find(obj);
        InputField f = go != null ? go.GetComponentInChildren<InputField>() : null;
        if (f == null) { Out.WriteLine("no such input field: " + obj); return; }
        f.text = text;
        TapFrame();
    }

    // the frame of a player's tap: the touch is down during it
    static void TapFrame()
    {
        Input.Tapped = true;
        EngineLoop.Step();
        Input.Tapped = false;
    }

    // what the screen shows: the texts of the active Text components under the object
    public string Show(string obj = null)
    {
        var sb = new StringBuilder();
        if (obj == null) foreach (GameObject r in EngineLoop.RootObjects()) ShowTexts(r.transform, sb, "");
        else
        {
            GameObject go = Find(obj);
            if (go == null) return "no such object: " + obj + "\n";
            ShowTexts(go.transform, sb, "");
        }
        return sb.ToString();
    }

    static void ShowTexts(Transform t, StringBuilder sb, string path)
    {
        if (!t.gameObject.activeSelf) return;
        path = path.Length == 0 ? t.name : path + "/" + t.name;
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
            sb.Append(path).Append(": ").Append(text.text.Replace("\n", " ")).Append('\n');
        foreach (Transform c in t) ShowTexts(c, sb, path);
    }
}
