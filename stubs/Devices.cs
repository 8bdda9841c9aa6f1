// Stand-in for the Unity engine's devices: keyboard and touch input, screen, orthographic camera,
// box colliders with a ray cast, audio (PlayOneShot prints the clip's name), Resources loading,
// the debug log, and the Android player's JNI bridge (AndroidJavaClass and AndroidJavaObject
// print each call). The host sets keys and the touch between frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { Backspace = 8, Escape = 27, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool touch, touchUp;

        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => down.Count > 0;

        /// <summary>The characters of the keys pressed this frame.</summary>
        public static string inputString => string.Concat(down.Where(k => k != KeyCode.Escape).Select(k => (char)k));

        public static bool GetMouseButton(int button) => button == 0 && touch;
        public static bool GetMouseButtonUp(int button) => button == 0 && touchUp;

        public static void ResetInputAxes()
        {
            down.Clear();
            up.Clear();
        }

        /// <summary>Host hook: Down or Up is true in the first frame after the change.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed ? held.Add(key) : held.Remove(key))
                (pressed ? down : up).Add(key);
        }

        /// <summary>Host hook: the touch at a screen pixel (origin bottom left), held or not.</summary>
        public static void SetTouch(Vector3 pixel, bool isHeld)
        {
            mousePosition = pixel;
            touchUp = touch && !isHeld;
            touch = isHeld;
        }

        internal static void EndFrame()
        {
            ResetInputAxes();
            touchUp = false;
        }

        internal static void Clear()
        {
            held.Clear();
            touch = false;
            EndFrame();
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Player.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        public Ray ScreenPointToRay(Vector3 pixel)
        {
            Vector3 offset = new Vector3(pixel.x - Screen.width / 2f, pixel.y - Screen.height / 2f);
            return new Ray { origin = transform.position + offset * (2f * orthographicSize / Screen.height) };
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;
    }

    public static class Physics
    {
        /// <summary>The enabled box holding the ray's x and y with the smallest z.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject g in Player.scene.Where(g => g.activeInHierarchy))
                foreach (BoxCollider c in g.components.OfType<BoxCollider>().Where(c => c.enabled))
                {
                    Vector3 p = g.transform.position + c.center, s = Vector3.Scale(c.size, g.transform.lossyScale);
                    if (Math.Abs(ray.origin.x - p.x) <= Math.Abs(s.x) / 2f && Math.Abs(ray.origin.y - p.y) <= Math.Abs(s.y) / 2f && p.z < nearest)
                    {
                        nearest = p.z;
                        hitInfo.collider = c;
                    }
                }
            return hitInfo.collider;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public static class Resources
    {
        /// <summary>path.wav as an AudioClip, path.json as a ScriptableObject; null where there is no file.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object loaded = null;
            if (systemTypeInstance == typeof(AudioClip) && File.Exists(file + ".wav"))
            {
                byte[] wav = File.ReadAllBytes(file + ".wav");
                // The data size over the byte rate, from the canonical 44-byte header.
                loaded = new AudioClip { length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
            }
            else if (File.Exists(file + ".json"))
                loaded = (Object)JsonSerializer.Deserialize(File.ReadAllText(file + ".json"), systemTypeInstance, new JsonSerializerOptions { IncludeFields = true });
            if (loaded is null)
                return null;
            loaded.name = Path.GetFileName(path);
            return loaded;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine(message);
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string id;

        internal AndroidJavaObject(string id, bool handedBack) => this.id = id;

        public AndroidJavaObject(string className, params object[] args) : this(className, true) => Console.WriteLine("java: new " + className);

        public T GetStatic<T>(string fieldName)
        {
            Console.WriteLine("java: " + id + "." + fieldName);
            return (T)(object)new AndroidJavaObject(id + "." + fieldName, true);
        }

        public void Call(string methodName, params object[] args) => Console.WriteLine("java: " + id + "." + methodName + "(" + string.Join(", ", args) + ")");

        public void Dispose() { }

        public override string ToString() => id;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) => Console.WriteLine("java: class " + className);
    }
}
