// Stand-in for the Unity engine: its static services, value types and built-in components.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// Here this is the system temp folder and a writable field; in Unity it is a read-only
        /// property that gives the app's own data folder.
        /// </summary>
        public static string persistentDataPath = Path.GetTempPath();

        public static void Quit()
        {
            Host.Quit();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 and writable here; Unity reads both from the actual display
        /// through read-only properties.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Host.DeviceId; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Output(message == null ? "Null" : message.ToString());
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>
        /// Always 0 here, so no touch ever arrives; Unity counts the fingers touching the screen
        /// this frame.
        /// </summary>
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only the left button exists here, and only in the frame that carried a press from
            // the host; Unity also reports buttons 1 and 2.
            return button == 0 && Host.mouseDownFrame == Time.frameCount;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(Vector2 position, Vector2 size)
        {
            x = position.x;
            y = position.y;
            width = size.x;
            height = size.y;
        }
    }

    public struct Color : IEquatable<Color>
    {
        public float r, g, b, a;
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public bool Equals(Color other)
        {
            return r == other.r && g == other.g && b == other.b && a == other.a;
        }

        public override bool Equals(object other)
        {
            return other is Color c && Equals(c);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(r, g, b, a);
        }

        /// <summary>
        /// This is an exact comparison here; Unity's == on Color allows a tiny tolerance, so nearly
        /// equal colours compare equal there but not here.
        /// </summary>
        public static bool operator ==(Color x, Color y)
        {
            return x.Equals(y);
        }

        public static bool operator !=(Color x, Color y)
        {
            return !x.Equals(y);
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>The maximum is left out.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        }

        /// <summary>Both ends may come out.</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    /// <summary>Ints, floats and strings by key, kept in a JSON file and written on Save and on quit.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static string path = Path.Combine(Path.GetTempPath(), "playerprefs.json");
        static Store store;

        public static string FilePath
        {
            get { return path; }
            // This is not Unity API. A new path drops the loaded values unsaved, and the next
            // access reads the new file or starts empty.
            set { path = value; store = null; }
        }

        static Store Data
        {
            get
            {
                if (store == null)
                {
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key)
        {
            return Data.ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Data.strings.Remove(key);
            Data.ints[key] = value;
        }

        public static string GetString(string key)
        {
            return Data.strings.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Data.ints.Remove(key);
            Data.strings[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
        }

        public static void DeleteAll()
        {
            store = new Store();
        }

        public static void Save()
        {
            File.WriteAllText(path, JsonSerializer.Serialize(Data));
        }
    }

    /// <summary>Loads from Resources/ beside the build output: .png, .ttf and .wav.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object found))
            {
                return found;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object asset = null;
            if (File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                // Only the size is kept, read big-endian from the PNG header's width and height
                // fields at bytes 16 and 20; unlike Unity, no pixels are loaded.
                asset = new Texture2D(ReadInt(png, 16), ReadInt(png, 20));
            }
            else if (File.Exists(file + ".ttf"))
            {
                asset = new Font();
            }
            else if (File.Exists(file + ".wav"))
            {
                asset = new AudioClip();
            }
            if (asset != null)
            {
                asset.name = Path.GetFileName(path);
                loaded[path] = asset;
            }
            return asset;
        }

        static int ReadInt(byte[] bytes, int at)
        {
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot argument is ignored here; Unity stores it as the sprite's pivot.
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Nothing is heard, and isPlaying never turns false again; in Unity it turns false
            // when a clip without loop ends.
            isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            // A trigger stays true here until SetBool clears it; Unity resets a trigger once a
            // transition uses it.
            parameters[name] = true;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        internal override void Copied()
        {
            parameters = new Dictionary<string, bool>(parameters);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera of an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                // Only root objects are searched here; Unity also finds a tagged camera on a child
                // object.
                foreach (GameObject root in Host.roots)
                {
                    Camera camera = root.GetComponent<Camera>();
                    if (camera != null && camera.enabled && root.activeSelf && root.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Nothing is emitted, and isPlaying stays true; in Unity it turns false once the
            // system finishes.
            isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    /// <summary>A real HTTP GET with a short timeout; error is set when it fails.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
        readonly Task request;

        public string url { get; private set; }
        public string text { get; private set; } = "";
        public string error { get; private set; }
        public bool isDone { get { return request.IsCompleted; } }

        public WWW(string url)
        {
            this.url = url;
            request = Get();
        }

        async Task Get()
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
                text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        internal void Wait()
        {
            request.Wait();
        }

        /// <summary>The client is shared, so a request holds nothing to release.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>There is no renderer: the picture is a blank white PNG of the screen's size.</summary>
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            var raw = new MemoryStream();
            using (var zlib = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                byte[] row = Enumerable.Repeat((byte)255, Screen.width * 3 + 1).ToArray();
                row[0] = 0;
                for (int y = 0; y < Screen.height; y++)
                {
                    zlib.Write(row, 0, row.Length);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteInt(header, 0, Screen.width);
            WriteInt(header, 4, Screen.height);
            header[8] = 8;
            header[9] = 2;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            // The file is complete when this returns; Unity writes it later, at the end of the
            // frame, with the rendered picture.
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), png.ToArray());
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] bytes = new byte[data.Length + 12];
            WriteInt(bytes, 0, data.Length);
            System.Text.Encoding.ASCII.GetBytes(type).CopyTo(bytes, 4);
            data.CopyTo(bytes, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < bytes.Length - 4; i++)
            {
                crc ^= bytes[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            WriteInt(bytes, bytes.Length - 4, (int)~crc);
            png.Write(bytes, 0, bytes.Length);
        }

        static void WriteInt(byte[] bytes, int at, int value)
        {
            bytes[at] = (byte)(value >> 24);
            bytes[at + 1] = (byte)(value >> 16);
            bytes[at + 2] = (byte)(value >> 8);
            bytes[at + 3] = (byte)value;
        }
    }

    /// <summary>There is no Java side: the object keeps each call it is handed.</summary>
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        public AndroidJavaObject(string className, params object[] args)
        {
            // The constructor arguments are dropped here; Unity hands them to the Java
            // constructor.
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Calls.Add(new KeyValuePair<string, object[]>(methodName, args));
        }
    }

    /// <summary>What the Java side calls is handed to the C# method of the same name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, args) as AndroidJavaObject;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class AsyncOperation
    {
    }

    public static class SceneManager
    {
        /// <summary>
        /// The load happens at the end of the host's current or next Step, and the returned
        /// operation carries no progress or completion; Unity's reports both.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Host.RequestScene(sceneBuildIndex);
            return new AsyncOperation();
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Host.RequestScene(sceneName);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>Whether the press that the host sent began over UI.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            // The pointer id is ignored here; Unity answers for that pointer.
            return Host.pointerOverUI;
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            // Nothing is sent, and the result is always Ok; Unity can report failures, such as
            // analytics being disabled.
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    /// <summary>Setting the text shows it in textComponent too.</summary>
    public class InputField : MonoBehaviour
    {
        string value = "";
        public Text textComponent;

        public string text
        {
            get { return value; }
            set
            {
                this.value = value;
                if (textComponent != null)
                {
                    textComponent.text = value;
                }
            }
        }
    }
}
