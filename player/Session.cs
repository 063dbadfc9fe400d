/*
 * Runs one game session for the command-line player and turns each typed line into simulated
 * input, frames and a printed state line. The constructor resets the host and every static, opens
 * the preferences, registers World's scenes, then loads MainMenu and steps once; it must run
 * before any Run call. Run splits a line and hands it to Execute, which mostly sets input values
 * or calls scripts and then steps frames through Frames. After each command Run saves the
 * preferences and prints State. The output writer, the list of objects made by "add" and the
 * touching flag are the state shared across commands.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using GoogleMobileAds.Api;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One run of the game: what the Unity player does for the scripts. It opens MainMenu, steps
/// frames, and turns typed commands into the input a person gives a phone.
/// </summary>
class Session
{
    /// <summary>
    /// The text the help command prints; each command word in it is a case in Execute, and the
    /// argument positions shown are the ones Execute reads.
    /// </summary>
    internal const string Help =
@"load SCENE                 load MainMenu or GamePlay
frames N | seconds S       let N frames (1/60 s each) or S seconds pass
click X Y                  tap the screen at X Y (press, then release a frame later)
press X Y | move X Y | release X Y
call TYPE.METHOD [ARG] [+ TYPE.METHOD [ARG] ...]
                           press a button wired to public methods of the active TYPEs,
                           all run in the one press; ARG: a number, text, on|off, an
                           OBJECT (a name the scene lacks passes a blank of that name),
                           or nothing for an Action (a callback that prints what it
                           gets). An OBJECT the code has switched off (its Button
                           disabled or not interactable, its Image no raycast target)
                           takes no press.
add TYPE [ui]              add a component on a new object (ui: under a canvas)
accel X Y Z | heading DEGREES | charging on|off | mic LEVEL
orientation NAME           Portrait (upright, as the phone starts), PortraitUpsideDown,
                           LandscapeRight or FaceDown
touch OBJECT X Y [X2 Y2]   one or two fingers down over OBJECT (a name, level/I/J, or a
                           piece the level holds by name)
fingers DX DY [N]          move the fingers by DX DY over N frames
twist DEGREES [N]          turn the two fingers about their centre over N frames
lift                       lift the fingers
drag OBJECT DX DY [N]      press OBJECT and drag it by DX DY over N frames
where OBJECT               where OBJECT stands on the screen, whether it is shown, and
                           whether the code has switched it off
account ID FIRST LAST [EMAIL] | account none   who signs in to Facebook
adfill on|off              whether ad requests fill
focus on|off | quit        the app loses or regains focus, or quits
state | prefs | help";

    readonly TextWriter output;
    /// <summary>
    /// Objects built by "add"; State describes each one that is not yet destroyed.
    /// </summary>
    readonly List<GameObject> added = new List<GameObject>();
    /// <summary>
    /// Set by touch so that lift releases the mouse press only when touch made one.
    /// </summary>
    bool touching;

    internal Session(string prefsFile, string dataFolder, TextWriter output)
    {
        this.output = output;
        // Host and the statics are cleared before prefs are opened and scenes registered, so a
        // second Session in the same process starts as a fresh one would.
        Host.Reset();
        Host.Output = output;
        ResetStatics();
        PlayerPrefs.Open(prefsFile);
        Application.dataPath = dataFolder;
        World.Register();
        // The menu is loaded and stepped once so the first State line already shows MainMenu after
        // its first frame.
        Host.LoadSceneNow(World.MainMenu);
        Host.Step();
    }

    /// <summary>A new run starts with the scripts' and plug-ins' static state as a fresh process has it.</summary>
    static void ResetStatics()
    {
        // Every static field of every type in the scripts' assembly that is neither const nor
        // readonly goes back to its default: zero for value types, null otherwise. Generic type
        // definitions are skipped, since their statics exist only per closed type.
        foreach (Type type in typeof(IngameHudHandling).Assembly.GetTypes())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly && !type.IsGenericTypeDefinition)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        // Plug-in and device values in other assemblies are reset by hand; ad fill starts on, so
        // requests fill until "adfill off".
        AppodealWrapper.SharedWrapper = null;
        NativeShare.instance = null;
        FB.account = null;
        AccessToken.current = null;
        AdService.fill = true;
        RewardBasedVideoAd.Forget();
        LocalNotification.scheduled.Clear();
        BatteryLevelPlugin.charging = false;
        Microphone.level = 0f;
        AudioListener.volume = 1f;
        FB.photos.Clear();
        EasyTouch.Up();
        EasyTouch.SetUICompatibily(false);
    }

    internal void Frames(int count)
    {
        // A count of zero or less steps no frame.
        for (int i = 0; i < count; i++) Host.Step();
    }

    /// <summary>Runs one command line and returns false on "quit".</summary>
    internal bool Run(string line)
    {
        // A null separator splits on any whitespace; blank lines and lines starting with # return
        // at once, with no state line printed.
        string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        try
        {
            // False means quit, and Run then returns without saving again or printing a state
            // line.
            if (!Execute(w)) return false;
            // A scene loaded at the end of the last frame is shown once it has run its first frame.
            if (Host.loadedAtFrame == Host.frameCount) Frames(1);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
        {
            // These are input errors, such as a missing word (index out of range), a bad number or
            // an unknown enum name; any other exception is a game fault and goes to Host.Report.
            // Either way the state line still follows.
            output.WriteLine("? " + e.Message + " (help lists the commands)");
        }
        catch (Exception e)
        {
            Host.Report(e);
        }
        // Prefs are saved after every command, so the file always holds the state as of the last
        // command.
        PlayerPrefs.Save();
        output.WriteLine(State());
        return true;
    }

    bool Execute(string[] w)
    {
        switch (w[0])
        {
            case "load": Host.RequestScene(w[1]); Frames(1); break;
            case "frames": Frames(Int(w[1])); break;
            // At 60 frames a second the value is rounded: "seconds 0.5" steps 30 frames and
            // "seconds 1.25" steps 75.
            case "seconds": Frames((int)Math.Round(Num(w[1]) * 60)); break;
            // A click takes two frames: one after the press and one after the release.
            case "click":
                Input.Press(Pos(w, 1)); Frames(1);
                Input.Release(Pos(w, 1)); Frames(1);
                break;
            case "press": Input.Press(Pos(w, 1)); Frames(1); break;
            case "move": Input.mousePositionValue = Pos(w, 1); Frames(1); break;
            case "release": Input.Release(Pos(w, 1)); Frames(1); break;
            // The words are joined again so Press can split the wiring on " + ".
            case "call": Press(string.Join(" ", w.Skip(1))); Frames(1); break;
            case "add": AddScript(w[1], w.Length > 2 && w[2] == "ui"); Frames(1); break;
            case "accel": Input.accelerationValue = new Vector3(Num(w[1]), Num(w[2]), Num(w[3])); Frames(1); break;
            case "orientation": Input.orientation = (DeviceOrientation)Enum.Parse(typeof(DeviceOrientation), w[1]); Frames(1); break;
            case "heading": Input.compass.heading = Num(w[1]); Frames(1); break;
            case "charging": BatteryLevelPlugin.charging = w[1] == "on"; Frames(1); break;
            case "mic": Microphone.level = Num(w[1]); Frames(1); break;
            case "touch": Touch(w); break;
            // Steps passes the total count, so each step moves by DX/N and DY/N: "fingers 30 0 3"
            // moves (10, 0) three times, with a frame after each move.
            case "fingers": Steps(w.Length > 3 ? Int(w[3]) : 1, n => EasyTouch.Move(new Vector2(Num(w[1]) / n, Num(w[2]) / n), 0f)); break;
            // "twist 90 2" turns the fingers 45 degrees twice.
            case "twist": Steps(w.Length > 2 ? Int(w[2]) : 1, n => EasyTouch.Move(Vector2.zero, Num(w[1]) / n)); break;
            case "lift":
                EasyTouch.Up();
                if (touching) Input.Release(Input.mousePositionValue);
                touching = false;
                Frames(1);
                break;
            case "drag": Drag(w); break;
            case "where":
                GameObject at = Resolve(w[1]);
                // The "where" line adds Refusal's reason when a press on the object would be
                // refused.
                output.WriteLine(at.name + " at " + at.transform.position + (at.activeInHierarchy ? ", shown" : ", hidden") + (Refusal(at) is string off ? ", " + off : ""));
                break;
            case "account":
                // The full name is built as FIRST LAST, and the email is null when it is left out;
                // no frame is stepped, so the change is first seen by the next command that runs
                // frames.
                FB.account = w[1] == "none" ? null : new Account { id = w[1], firstName = w[2], lastName = w[3], name = w[2] + " " + w[3], email = w.Length > 4 ? w[4] : null };
                break;
            case "adfill": AdService.fill = w[1] == "on"; break;
            case "focus": Host.Broadcast("OnApplicationFocus", w[1] == "on"); Frames(1); break;
            // Returning false makes both Run and Main stop, which is why prefs are saved here.
            case "quit": Host.Broadcast("OnApplicationQuit"); PlayerPrefs.Save(); return false;
            case "prefs":
                // Keys are sorted ordinally so the listing comes out in the same order on every
                // run.
                foreach (KeyValuePair<string, object> p in PlayerPrefs.All.OrderBy(p => p.Key, StringComparer.Ordinal)) output.WriteLine("  " + p.Key + " = " + p.Value);
                break;
            case "state": break;
            case "help": output.WriteLine(Help); break;
            // Thrown as a FormatException so Run prints it as an input error.
            default: throw new FormatException("unknown command '" + w[0] + "'");
        }
        return true;
    }

    /// <summary>
    /// Each step gets the total count rather than its index, so callers can divide the whole motion
    /// evenly.
    /// </summary>
    void Steps(int count, Action<int> each)
    {
        for (int i = 0; i < count; i++)
        {
            each(count);
            Frames(1);
        }
    }

    static int Int(string s)
    {
        // The invariant culture makes "1.5" parse the same whatever the machine's locale.
        return int.Parse(s, CultureInfo.InvariantCulture);
    }

    static float Num(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static Vector3 Pos(string[] w, int at)
    {
        // A screen position always has z set to 0.
        return new Vector3(Num(w[at]), Num(w[at + 1]), 0f);
    }

    /// <summary>The level on screen: the first child of the HUD's level parent.</summary>
    internal static GameObject Level
    {
        get
        {
            IngameHudHandling hud = Hud;
            // Null when no HUD exists yet or the level parent is empty.
            if (hud == null || hud.LevelParentRef.transform.childCount == 0) return null;
            return hud.LevelParentRef.transform.GetChild(0).gameObject;
        }
    }

    internal static IngameHudHandling Hud
    {
        // The first HUD script in Host.Scripts that is not destroyed; it does not have to be live.
        get { return (IngameHudHandling)Host.Scripts.FirstOrDefault(mb => mb is IngameHudHandling && !mb.destroyed); }
    }

    static T Live<T>(Type type) where T : class
    {
        // Only a live, undestroyed script counts, and the first one in Host.Scripts order wins;
        // "as T" gives null if that script is not a T.
        foreach (MonoBehaviour mb in Host.Scripts)
            if (type.IsInstanceOfType(mb) && mb.live && !mb.destroyed) return mb as T;
        return null;
    }

    internal static GameObject Resolve(string path)
    {
        // The message names only the first path segment, even when a later child index is the one
        // that failed.
        return Find(path) ?? throw new ArgumentException("no active object '" + path.Split('/')[0] + "'");
    }

    /// <summary>
    /// An object by path, or null: level/I/J walks the level's children; anything else is found by
    /// name, first among the active objects, then among the pieces the level holds by name.
    /// </summary>
    static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        // ?? binds tighter than ?:, so "level" with no level on screen gives null instead of a
        // search by name.
        GameObject go = parts[0] == "level" ? Level : GameObject.Find(parts[0]) ?? LevelPiece(parts[0]);
        // Each later part is a child index: "level/2/0" is child 0 of the level's child 2. A part
        // that is not a number throws a FormatException, which Run reports as an input error.
        for (int i = 1; go != null && i < parts.Length; i++) go = go.transform.GetChild(Int(parts[i])).gameObject;
        return go;
    }

    /// <summary>A piece the level's prefab holds in a public field of its script, by the field's name.</summary>
    static GameObject LevelPiece(string name)
    {
        GameObject level = Level;
        if (level == null) return null;
        // The first component that has a public field of that name holding a GameObject wins;
        // fields of other types are passed over.
        foreach (Component c in level.components)
            if (c.GetType().GetField(name)?.GetValue(c) is GameObject piece) return piece;
        return null;
    }

    static Type ScriptType(string name)
    {
        // The name is first tried as a full type name in the scripts' assembly, then as a simple
        // name among the MonoBehaviour types in Host's assembly.
        Type type = typeof(IngameHudHandling).Assembly.GetType(name) ?? typeof(Host).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t));
        if (type == null) throw new ArgumentException("no script type '" + name + "'");
        return type;
    }

    /// <summary>
    /// What a button's wiring does: calls each public method wired to it (TYPE.METHOD [ARG], joined
    /// by " + ") in the one press, unless an object it passes, the button itself, is switched off.
    /// </summary>
    void Press(string wiring)
    {
        // Every call is resolved, with its argument built, before any of them runs, so a bad
        // TYPE.METHOD stops the press before any method runs. Building an argument can already
        // make a blank object or set a toggle, even when the press is refused after that. Split('
        // ', 2) keeps the rest as one argument, so "A.B 1 + C.D" gives ("A.B", "1") and ("C.D",
        // null), and text arguments may contain spaces.
        var calls = wiring.Split(" + ").Select(part => part.Trim().Split(' ', 2)).Select(w => Call(w[0], w.Length > 1 ? w[1] : null)).ToList();
        // Only object arguments are checked, and the first one that is switched off cancels the
        // whole press.
        foreach (GameObject control in calls.Select(call => call.arg).OfType<GameObject>())
            if (Refusal(control) is string why)
            {
                output.WriteLine(control.name + " not pressed: " + why);
                return;
            }
        calls.ForEach(call => call.run());
    }

    /// <summary>Why the event system sends no press to a control the code has switched off, or null.</summary>
    static string Refusal(GameObject control)
    {
        // The Button check comes first, so an object with both kinds of block reports the Button.
        if (control.components.OfType<Button>().Any(b => !b.enabled || !b.interactable)) return "its Button is off";
        if (control.components.OfType<Image>().Any(i => !i.raycastTarget)) return "its Image is no raycast target";
        return null;
    }

    /// <summary>One method a button is wired to, with the argument it passes, ready to run.</summary>
    (object arg, Action run) Call(string target, string arg)
    {
        // The last dot splits type from method, so a type name that contains dots still works. A
        // target with no dot makes Substring throw an ArgumentException, which Run reports as an
        // input error.
        int dot = target.LastIndexOf('.');
        Type type = ScriptType(target.Substring(0, dot));
        string name = target.Substring(dot + 1);
        // Among overloads, the first one reflection returns is taken, and only its first parameter
        // gets an argument.
        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public).FirstOrDefault(m => m.Name == name);
        if (method == null) throw new ArgumentException(type.Name + " has no public method " + name);
        // A button holds its target directly, so a script on a hidden object still answers.
        MonoBehaviour script = Live<MonoBehaviour>(type) ?? Host.Scripts.FirstOrDefault(mb => type.IsInstanceOfType(mb) && !mb.destroyed);
        // A static method needs no instance, so only instance methods require a script in the
        // scene.
        if (script == null && !method.IsStatic) throw new ArgumentException("no active " + type.Name + " in the scene");
        ParameterInfo[] ps = method.GetParameters();
        object[] args = ps.Length == 0 ? null : new[] { Argument(ps[0].ParameterType, arg, name) };
        return (args?[0], () =>
        {
            try
            {
                // The call runs only when the closure does, at press time. An exception from the
                // method comes wrapped, is unwrapped for Report, and does not stop the calls wired
                // after it.
                method.Invoke(method.IsStatic ? null : script, args);
            }
            catch (TargetInvocationException e)
            {
                Host.Report(e.InnerException ?? e);
            }
        });
    }

    object Argument(Type type, string arg, string method)
    {
        // A missing number reaches Parse as null, which throws an ArgumentException subclass that
        // Run reports as an input error. For bool, any word other than "on" is false.
        if (type == typeof(int)) return Int(arg);
        if (type == typeof(float)) return Num(arg);
        if (type == typeof(bool)) return arg == "on";
        if (type == typeof(string)) return arg ?? "";
        // A button that passes an object the scene lacks passes a blank of that name under the level.
        if (type == typeof(GameObject)) return Find(arg) ?? World.MakeHeld(arg, Level);
        if (type == typeof(Toggle))
        {
            // The settings toggles: sound, music, vibrate, in the settings screen's first child.
            int index = method == "OnSoundButton" ? 0 : method == "OnMusicButton" ? 1 : 2;
            Toggle toggle = Hud.SettingScreenRef.transform.GetChild(0).GetChild(index).GetComponent<Toggle>();
            toggle.isOn = arg == "on";
            return toggle;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Action<>))
        {
            // An Action<T> parameter gets PrintEvent<T> bound to this session, so whatever the
            // script calls back with is printed.
            MethodInfo print = typeof(Session).GetMethod(nameof(PrintEvent), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(type.GetGenericArguments()[0]);
            return Delegate.CreateDelegate(type, this, print);
        }
        throw new ArgumentException("cannot pass a " + type.Name);
    }

    void PrintEvent<T>(T value)
    {
        output.WriteLine("callback: " + value);
    }

    void AddScript(string name, bool ui)
    {
        Type type = ScriptType(name);
        Host.Load(() =>
        {
            GameObject parent = null;
            // Without ui the parent stays null and the object sits at the root; with ui an
            // existing "UI" object is reused, or a new one with a Canvas is made.
            if (ui && (parent = GameObject.Find("UI")) == null)
            {
                parent = World.Make("UI");
                parent.AddComponent<Canvas>();
            }
            GameObject go = World.Make(name, parent);
            added.Add(go);
            Component script = go.AddComponent(type);
            if (script is LoadingPopUp) added.Add(World.Make("AudioSource")); // the loading sound, silent until played
            if (script is BlowEvent blow) blow.numSamples = 1024;
            // The new object is the holder, so the blanks that Fill makes hang under it.
            World.Fill(script, go);
        });
    }

    void Touch(string[] w)
    {
        GameObject over = Resolve(w[1]);
        // Six or more words give two fingers: "touch level 100 200" is one finger, while "touch
        // level 100 200 300 200" is two.
        Vector2[] fingers = w.Length >= 6
            ? new[] { new Vector2(Num(w[2]), Num(w[3])), new Vector2(Num(w[4]), Num(w[5])) }
            : new[] { new Vector2(Num(w[2]), Num(w[3])) };
        EasyTouch.Down(over, fingers);
        // The mouse press goes to the first finger's spot, so code that reads the mouse sees the
        // touch as well.
        Input.Press(new Vector3(fingers[0].x, fingers[0].y, 0f));
        touching = true;
        Frames(1);
    }

    /// <summary>What the event system does: a press on the object, then drags by even steps to its enabled parts.</summary>
    void Drag(string[] w)
    {
        GameObject go = Resolve(w[1]);
        int steps = w.Length > 4 ? Int(w[4]) : 1;
        // Pointer-down reaches every handler, enabled or not, while drags below skip disabled
        // Behaviours. ToArray copies the components first, so a handler that adds or removes
        // components does not disturb the loop.
        foreach (IPointerDownHandler h in go.components.OfType<IPointerDownHandler>().ToArray()) h.OnPointerDown(new PointerEventData());
        Frames(1);
        for (int i = 0; i < steps; i++)
        {
            // "drag X 90 0 3" sends three drags of (30, 0), each followed by a frame.
            foreach (IDragHandler h in go.components.OfType<IDragHandler>().Where(h => !(h is Behaviour { enabled: false })).ToArray()) h.OnDrag(new PointerEventData { delta = new Vector2(Num(w[2]) / steps, Num(w[3]) / steps) });
            Frames(1);
        }
    }

    /// <summary>What can be seen of an object added with "add".</summary>
    static string Describe(GameObject go)
    {
        // activeSelf is used here, so an object hidden only through a parent still reads as shown.
        string text = go.name + (go.activeSelf ? "" : " (hidden)") + " at " + go.transform.position + " turned " + go.transform.eulerAngles;
        if (go.transform.parent != null) text += " sibling " + go.transform.parent.children.IndexOf(go.transform);
        // The object's own components come first, then those of its direct children; deeper
        // descendants are left out.
        foreach (Component c in go.components.Concat(go.transform.children.SelectMany(child => child.gameObject.components)))
        {
            if (c is AudioSource a) text += " sound " + (a.isPlaying && !a.paused ? "playing" : "paused");
            if (c is Renderer r) text += " colour " + r.material.color;
            if (c is Text t) text += " text alpha " + t.color.a.ToString("F2");
            if (c is ScrollRect sr) text += " scroll " + sr.verticalNormalizedPosition.ToString("F3");
        }
        return text;
    }

    /// <summary>The line printed after each command.</summary>
    internal string State()
    {
        string line = "[" + Host.SceneName + " frame " + Host.frameCount + "]";
        IngameHudHandling hud = Hud;
        if (hud != null)
        {
            GameObject level = Level;
            // A panel counts as shown when its own object is active, read by field name from the
            // HUD through the list World uses to hide them at build time.
            List<string> shown = World.HiddenPanels.Where(p => ((GameObject)typeof(IngameHudHandling).GetField(p).GetValue(hud)).activeSelf).ToList();
            int answer = shown.IndexOf("RightAnRef");
            // The right-answer panel also shows its text, taken from its child 0's child 0.
            if (answer >= 0) shown[answer] = "RightAnRef \"" + hud.RightAnRef.transform.GetChild(0).GetChild(0).GetComponent<Text>().text + "\"";
            // HUD children 7 and 8 are the two flashes that BuildGamePlay switches off at build
            // time.
            if (hud.transform.GetChild(7).gameObject.activeSelf) shown.Add("wrong-answer flash");
            if (hud.transform.GetChild(8).gameObject.activeSelf) shown.Add("out-of-lives flash");
            if (!hud.gameObject.activeSelf) shown.Add("(HUD hidden)");
            AudioSource music = hud.BGmusicRef.GetComponent<AudioSource>();
            string lives = hud.transform.GetChild(4).GetChild(0).GetComponent<Text>().text;
            line += " level " + (level == null ? "-" : level.name) + " \"" + hud.iqQuestionText.text + "\", lives \"" + lives + "\" | timer " + hud.timerTextRef.text + (hud.isIQpause ? " running" : " stopped")
                + " | panels: " + (shown.Count == 0 ? "none" : string.Join(", ", shown))
                + " | volume " + AudioListener.volume + ", music " + (music.isPlaying && !music.paused ? "playing" : "paused");
        }
        foreach (GameObject go in added.Where(a => !a.destroyed)) line += " | " + Describe(go);
        // Only a live Facebookconnect is reported.
        Facebookconnect facebook = Live<Facebookconnect>(typeof(Facebookconnect));
        if (facebook != null)
            line += " | fb login " + (facebook.fbLoginButton1.activeSelf ? "shown" : "hidden") + ", like " + (facebook.likeUsButton.activeSelf ? "shown" : "hidden");
        // UnLockLevelNo reads as 1 when it is unset.
        return line + " | UnLockLevelNo " + PlayerPrefs.GetInt("UnLockLevelNo", 1) + " | LifeValue " + PlayerPrefs.GetInt("LifeValue")
            + " | CurrentCheat " + PlayerPrefs.GetInt("CurrentCheat");
    }
}
