using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs the scripts expect the engine to hold, built in code with only the
/// objects the scripts reach. Everything else is a blank placeholder.
/// </summary>
static class World
{
    /// <summary>The largest index the scripts use in a placeholder array (MSprites[24]), plus one.</summary>
    const int ArrayLength = 25;

    /// <summary>A fingertip on the scratch cards: about 80 screen pixels, 150 texels of the 2048-wide card.</summary>
    const int FingertipTexels = 150;

    internal const string MainMenu = "MainMenu";
    internal const string GamePlay = "GamePlay";

    internal static void Register()
    {
        Host.Scenes[MainMenu] = (0, BuildMainMenu);
        Host.Scenes[GamePlay] = (1, BuildGamePlay);
        Resources.registered.Clear();
        for (int n = 1; n <= 165; n++)
        {
            int level = n;
            Resources.registered["Levels/" + n] = () => BuildLevel(level);
        }
        Resources.registered["SoundPrefab"] = () => new GameObject("SoundPrefab");
    }

    /// <summary>Which level class a level prefab carries (the scripts' case labels).</summary>
    internal static Type LevelClass(int n)
    {
        if (n <= 21 || n == 25 || (n >= 27 && n <= 30)) return typeof(Gameplay);
        if (n == 46 || (n >= 50 && n <= 57) || (n >= 59 && n <= 66)) return typeof(Gameplaythree);
        if (n <= 49) return typeof(Gameplaytwo);
        if (n == 58 || (n >= 67 && n <= 78) || (n >= 80 && n <= 86)) return typeof(GameplayFour);
        if (n == 79 || (n >= 87 && n <= 97) || (n >= 102 && n <= 109) || n == 112) return typeof(GameplayFive);
        if (n == 119 || (n >= 127 && n <= 145)) return typeof(Gameplayseven);
        if (n >= 146) return typeof(Gameplayeight);
        return typeof(GameplaySix);
    }

    internal static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject BuildLevel(int n)
    {
        Host.blanksPlaced = 0;
        GameObject level = Make("Level" + n);
        Component script = level.AddComponent(LevelClass(n));
        if (n == 16) level.transform.GetChild(1).gameObject.AddComponent<UITwist>();
        if (n == 53 || n == 54 || n == 89)
        {
            GameObject swipeArea = level.transform.GetChild(1).gameObject;
            swipeArea.AddComponent<TwoSwipe>();
            swipeArea.AddComponent<Button>();
        }
        if (n == 111) level.transform.GetChild(1).gameObject.AddComponent<UIWindow>();
        // Level 10's three lights are off until the code lights one.
        if (n == 10) for (int i = 0; i < 3; i++) level.transform.GetChild(2).GetChild(i).gameObject.SetActive(false);
        // The scroll view and slider a user moves before the code first reads them.
        if (n == 120) level.transform.GetChild(1).GetChild(0).gameObject.AddComponent<ScrollRect>();
        if (n == 141) level.transform.GetChild(3).gameObject.AddComponent<Slider>();
        script.GetType().GetField("brushWidth")?.SetValue(script, FingertipTexels);
        Fill(script, null);
        // The ice level's start, an inspector value, is where the ice stands.
        if (script is GameplayFive five) five.iceCubeStartPos = five.iceRef.transform.position;
        // Level 140's view starts between the two ends its check looks for.
        if (script is Gameplayseven seven && n == 140) seven.scrollRect.AddComponent<ScrollRect>().horizontalNormalizedPosition = 0.5f;
        foreach ((int at, string field, float x) in RowPieces)
            if (at == n) ((GameObject)script.GetType().GetField(field).GetValue(script)).transform.position = new Vector3(x, RowY, 0f);
        return level;
    }

    /// <summary>A row between the blanks' spots, for the pieces that move only sideways.</summary>
    const float RowY = 1000f;

    /// <summary>
    /// Where a sideways piece and its target stand on that row: the piece short of its finish, the
    /// target on the side it moves (the cars of 106 and 108 and the piece of 131 move left).
    /// </summary>
    static readonly (int level, string field, float x)[] RowPieces =
    {
        (105, "carRef", 200f), (105, "carEndRef", 800f), (106, "carRef", 800f), (108, "carRef", 800f),
        (109, "Level96DragStart", 200f), (109, "Level96DragEnd", 800f), (122, "Level118DragStartObj", 200f), (122, "LevelDragEndObj", 800f),
        (128, "LevelDragObjStart", 200f), (128, "LevelDragObjEnd", 800f), (131, "LevelDragObjStart", 800f), (131, "LevelDragObjEnd", 100f)
    };

    static void BuildMainMenu()
    {
        Make("StartUp").AddComponent<StartUp>();
        Make("SendFBDataToFirebase").AddComponent<SendFBDataToFirebase>();
        GoogleMobileAdsManager ads = Make("GoogleMobileAdsManager").AddComponent<GoogleMobileAdsManager>();
        ads.loadAttempts = 3;
        Make("AppodealWrapper").AddComponent<AppodealWrapper>();
        Make("NativeShare").AddComponent<NativeShare>();
        GameObject facebook = Make("Facebookconnect");
        Fill(facebook.AddComponent<Facebookconnect>(), facebook);
    }

    static void BuildGamePlay()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        Make("BackButton", canvas).AddComponent<Button>();
        GameObject levelParent = Make("LevelParent", canvas);
        GameObject hudObject = Make("HUD", canvas);
        IngameHudHandling hud = hudObject.AddComponent<IngameHudHandling>();
        hud.canRef = canvas;
        hud.LevelParentRef = levelParent;
        hud.timerTextRef = hudObject.transform.GetChild(2).gameObject.GetComponent<Text>();
        hud.Musicref = Music("Music", canvas);
        hud.BGmusicRef = hud.Musicref.transform.GetChild(0).gameObject;
        hudObject.transform.GetChild(7).gameObject.SetActive(false);
        hudObject.transform.GetChild(8).gameObject.SetActive(false);
        Fill(hud, canvas);
        foreach (string panel in HiddenPanels) ((GameObject)typeof(IngameHudHandling).GetField(panel).GetValue(hud)).SetActive(false);
        GameObject facebook = Make("Facebookconnect");
        Facebookconnect connect = facebook.AddComponent<Facebookconnect>();
        connect.likeUsButton = hud.likeUsButton; // the play screen's one like button
        Fill(connect, facebook);
        Make("ShowbannerAds").AddComponent<ShowbannerAds>();
        Make("NativeShare").AddComponent<NativeShare>();
    }

    /// <summary>A music object: its child's source plays from the scene's start (play on awake).</summary>
    internal static GameObject Music(string name, GameObject parent = null)
    {
        GameObject music = Make(name, parent);
        music.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
        return music;
    }

    /// <summary>The HUD's panels and overlays, hidden until the game shows them.</summary>
    internal static readonly string[] HiddenPanels =
    {
        "RightAnRef", "LevelCompleteref", "Levelfailed", "PauseScreenRef", "HintPanelRef", "flunkPanel", "rateUsPanel",
        "CheatScreen", "CheateAskPanel", "SpecialIAPRef", "CreaditScreen", "removeAdsPopUp", "Ms3Cheat", "Ms11Cheat",
        "SettingScreenRef", "Level6RightAnsRefBtn"
    };

    /// <summary>
    /// Gives each empty public field of a script what a scene or prefab would have put there: blank
    /// objects (under the holder, or outside the scene for a prefab), components on blank objects,
    /// blank art of its own for each field, and arrays long enough for the indexes the code uses.
    /// </summary>
    internal static void Fill(Component script, GameObject holder)
    {
        for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                object value = field.GetValue(script);
                if (value != null) continue;
                if (field.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType.GetElementType()))
                {
                    Array array = Array.CreateInstance(field.FieldType.GetElementType(), ArrayLength);
                    for (int i = 0; i < array.Length; i++) array.SetValue(Blank(field.FieldType.GetElementType(), field.Name + i, holder), i);
                    field.SetValue(script, array);
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
                    field.SetValue(script, Blank(field.FieldType, field.Name, holder));
            }
    }

    static object Blank(Type type, string name, GameObject holder)
    {
        if (type == typeof(Sprite) || type == typeof(Font)) return Activator.CreateInstance(type, true);
        if (type == typeof(Texture2D)) return OpaqueArt();
        if (type == typeof(GameObject)) return MakeHeld(name, holder);
        if (typeof(Component).IsAssignableFrom(type)) return MakeHeld(name, holder).AddComponent(type);
        return null;
    }

    /// <summary>Blank art is opaque: a white 2048x1536 picture, the size the levels draw on.</summary>
    static Texture2D OpaqueArt()
    {
        Texture2D art = new Texture2D(2048, 1536);
        Array.Fill(art.pixels, new Color32(255, 255, 255, 255));
        return art;
    }

    /// <summary>A blank object at its own spot, under the holder (or outside the scene for a prefab).</summary>
    internal static GameObject MakeHeld(string name, GameObject holder)
    {
        GameObject blank = holder == null ? Host.BuildPrefab(() => Make(name)) : Make(name, holder);
        Host.PlaceBlank(blank);
        return blank;
    }
}
