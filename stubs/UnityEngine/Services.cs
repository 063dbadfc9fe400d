// Stand-in for Unity's engine services the scripts call: Time, Input (set by the console
// player), Application, Screen, PlayerPrefs (kept in a file), Resources, Debug, Physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static float deltaTimeValue;
        internal static float timeValue;

        public static float deltaTime { get { return deltaTimeValue; } }

        public static float time { get { return timeValue; } }
    }

    /// <summary>Portrait is how the phone starts (upright); the others are the ones the levels test.</summary>
    public enum DeviceOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeRight = 4,
        FaceDown = 6
    }

    public class Compass
    {
        internal float heading;

        public bool enabled { get; set; }

        public float trueHeading { get { return enabled ? heading : 0f; } }
    }

    /// <summary>No level reads a location: starting the service changes nothing here.</summary>
    public class LocationService
    {
        public void Start()
        {
        }
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static bool mouseUp;
        internal static bool mouseHeld;
        internal static Vector3 mousePositionValue;
        internal static Vector3 accelerationValue = new Vector3(0f, 0f, -1f);
        internal static DeviceOrientation orientation = DeviceOrientation.Portrait;
        static Compass compassValue = new Compass();
        static LocationService locationValue = new LocationService();

        internal static void Reset()
        {
            mouseDown = mouseUp = mouseHeld = false;
            mousePositionValue = Vector3.zero;
            accelerationValue = new Vector3(0f, 0f, -1f);
            orientation = DeviceOrientation.Portrait;
            compassValue = new Compass();
            locationValue = new LocationService();
        }

        internal static void Press(Vector3 position)
        {
            mousePositionValue = position;
            mouseDown = true;
            mouseHeld = true;
        }

        internal static void Release(Vector3 position)
        {
            mousePositionValue = position;
            mouseUp = true;
            mouseHeld = false;
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            mouseUp = false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can ever read true here, where Unity also reports the right and middle
            // buttons.
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static Vector3 mousePosition { get { return mousePositionValue; } }

        public static Vector3 acceleration { get { return accelerationValue; } }

        public static DeviceOrientation deviceOrientation { get { return orientation; } }

        public static Compass compass { get { return compassValue; } }

        public static LocationService location { get { return locationValue; } }
    }

    public static class Application
    {
        internal static string dataPath = Path.Combine(Path.GetTempPath(), "game-data");
        /// <summary>A device would open the page; here the address is logged.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static int loadedLevel { get { return Host.SceneIndex; } }

        public static string persistentDataPath
        {
            get
            {
                // A fixed folder under the system temp path is created on each read, where Unity
                // gives a per-application folder chosen by the platform.
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1080 by 1920 unless the host changes it, where Unity reports
        /// the real display.
        /// </summary>
        internal static int widthValue = 1080;
        internal static int heightValue = 1920;

        public static int width { get { return widthValue; } }

        public static int height { get { return heightValue; } }
    }

    public static class PlayerPrefs
    {
        internal static string filePath;
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static bool dirty;

        internal static IReadOnlyDictionary<string, object> All { get { return values; } }

        /// <summary>Points the preferences at a file and reads what an earlier run left in it.</summary>
        internal static void Open(string path)
        {
            filePath = path;
            values = new Dictionary<string, object>();
            dirty = false;
            if (path == null || !File.Exists(path)) return;
            Dictionary<string, string[]> stored = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path));
            foreach (KeyValuePair<string, string[]> entry in stored)
            {
                string kind = entry.Value[0];
                string text = entry.Value[1];
                values[entry.Key] = kind == "int" ? int.Parse(text) : kind == "float" ? (object)float.Parse(text, System.Globalization.CultureInfo.InvariantCulture) : text;
            }
        }

        /// <summary>
        /// Internal here, unlike Unity's public Save; it writes only when a value changed since the
        /// last write and a file path is set.
        /// </summary>
        internal static void Save()
        {
            if (!dirty || filePath == null) return;
            Dictionary<string, string[]> stored = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> entry in values)
            {
                string kind = entry.Value is int ? "int" : entry.Value is float ? "float" : "string";
                string text = entry.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : entry.Value.ToString();
                stored[entry.Key] = new[] { kind, text };
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(folder);
            File.WriteAllText(filePath, JsonSerializer.Serialize(stored));
            dirty = false;
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            dirty = true;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }

    public class TextAsset : Object
    {
        internal string content;

        public string text { get { return content; } }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Func<Object>> registered = new Dictionary<string, Func<Object>>();
        internal static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>What the host registered under the path (built outside the scene, as an asset), else a file of that name.</summary>
        public static Object Load(string path)
        {
            if (registered.TryGetValue(path, out Func<Object> build)) return Host.BuildPrefab(build);
            string basePath = Path.Combine(folder, path);
            // Only .xml files, loaded as text, and .png files, loaded as textures, are found here,
            // where Unity loads any asset kind under a Resources folder.
            if (File.Exists(basePath + ".xml")) return new TextAsset { name = path, content = File.ReadAllText(basePath + ".xml") };
            if (File.Exists(basePath + ".png"))
            {
                Texture2D texture = Png.Decode(File.ReadAllBytes(basePath + ".png"));
                texture.name = path;
                return texture;
            }
            return null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Output.WriteLine(message == null ? "Null" : message.ToString());
        }

        /// <summary>The editor's scene view is not drawn here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public class Collider : Component
    {
    }

    public struct RaycastHit
    {
        internal Collider hitCollider;

        public Collider collider { get { return hitCollider; } }
    }

    /// <summary>Colliders carry no shape in this stand-in and no scene here holds one, so every ray misses.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            return RaycastAll(ray, maxDistance).Length > 0;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            return new RaycastHit[0];
        }
    }

    public class PropertyAttribute : Attribute
    {
    }

    public class TooltipAttribute : PropertyAttribute
    {
        /// <summary>
        /// The text is dropped here, where Unity keeps it in the attribute's tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
