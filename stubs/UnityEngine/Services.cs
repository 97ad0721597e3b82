// Stand-in for the rest of the Unity engine that the scripts call (not rebuilt): input set by the
// host, saved prefs, screen, fog, console, immediate GUI, camera, animator, line, audio, UI, events, navigation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // The device: the host says which keys and buttons are held and where the pointer is.
    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        static HashSet<KeyCode> last = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        internal static void NextFrame()
        {
            down = new HashSet<KeyCode>(held.Except(last));
            last = new HashSet<KeyCode>(held);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
    }

    // Kept in one file in the user's application-data folder, so saved values outlive the run.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "PlayerPrefs.txt");
        static readonly Dictionary<string, string> prefs = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, prefs.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static float GetFloat(string key) => prefs.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
        public static string GetString(string key) => prefs.TryGetValue(key, out string value) ? value : "";
        public static void SetFloat(string key, float value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

        // The file is written only when a value changes: the scripts set some every frame.
        public static void SetString(string key, string value)
        {
            if (prefs.TryGetValue(key, out string old) && old == value)
                return;
            prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }
    }

    public static class Application
    {
        // The host's loop ends once this is set.
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static ScreenOrientation orientation;
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogDensity;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        // There is no renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    // What the scripts put on screen this frame, kept for the host to show.
    public static class GUI
    {
        public static List<string> shown = new List<string>();
        public static void Box(Rect position, string text) => shown.Add(text);
        public static void Label(Rect position, string text) => shown.Add(text);
    }

    public class Camera : Behaviour
    {
        // Callers pass the screen's centre; z is the distance along the camera's forward.
        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position + transform.forward * position.z;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class LineRenderer : Behaviour
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("sound: " + clip.name);
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Button : EventSystems.UIBehaviour { }

    public class Image : EventSystems.UIBehaviour
    {
        public Color color;
    }

    public class Slider : EventSystems.UIBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public bool isStopped;
    }
}
