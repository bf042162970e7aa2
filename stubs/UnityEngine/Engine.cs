/*
 * Stand-in for the Unity engine's services (not the engine): camera, sprites, physics raycasts,
 * input, resources, audio, animation, particles, time, screen, scenes and the UI image and button,
 * with only the members that the game calls. What a phone would show or sound is printed.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class AndroidJavaObject { }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class Coroutine : YieldInstruction { }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum KeyCode { Escape }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub; Unity reports the platform the game is running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string persistentDataPath => Player.dataPath;
        public static string streamingAssetsPath => Player.dataPath;

        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);

        /// <summary>
        /// OnApplicationQuit goes out once the current frame or command is over; then the run ends.
        /// </summary>
        public static void Quit() => Player.quitting = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class Time
    {
        public static float deltaTime => Player.FrameTime;
    }

    public static class Screen
    {
        public static int width => Player.width;
        public static int height => Player.height;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Player.mousePosition;

        /// <summary>
        /// Only button 0 can be down in this stub; Unity also reports 1 and 2 for the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Player.mouseDown;

        public static bool GetMouseButton(int button) => button == 0 && Player.mouseHeld;

        public static bool GetMouseButtonUp(int button) => button == 0 && Player.mouseUp;

        public static bool GetKey(KeyCode key) => Player.keyHeld == key;

        public static bool GetKeyUp(KeyCode key) => Player.keyUp == key;
    }

    /// <summary>
    /// Orthographic, looking along +z; the view is orthographicSize * 2 high.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x / pixelWidth - 0.5f) * 2 * orthographicSize * aspect,
                eye.y + (position.y / pixelHeight - 0.5f) * 2 * orthographicSize, eye.z + position.z);
        }

        /// <summary>
        /// Z is always 0 in this stub, while Unity's WorldToScreenPoint gives the point's distance
        /// from the camera as z.
        /// </summary>
        internal Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(((position.x - eye.x) / (2 * orthographicSize * aspect) + 0.5f) * pixelWidth,
                ((position.y - eye.y) / (2 * orthographicSize) + 0.5f) * pixelHeight, 0);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), new Vector3(0, 0, 1));
    }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box on the ray; a box is its size times the object's world scale,
        /// around its position.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Player.Active<BoxCollider>())
            {
                Vector3 center = box.transform.position, half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
                float enter = 0, exit = float.MaxValue;
                if (Slab(ray.origin.x, ray.direction.x, center.x, half.x, ref enter, ref exit)
                    && Slab(ray.origin.y, ray.direction.y, center.y, half.y, ref enter, ref exit)
                    && Slab(ray.origin.z, ray.direction.z, center.z, half.z, ref enter, ref exit)
                    && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }

        static bool Slab(float origin, float direction, float center, float half, ref float enter, ref float exit)
        {
            half = Math.Abs(half);
            if (direction == 0)
                return Math.Abs(origin - center) <= half;
            float near = (center - half - origin) / direction, far = (center + half - origin) / direction;
            enter = Math.Max(enter, Math.Min(near, far));
            exit = Math.Min(exit, Math.Max(near, far));
            return enter <= exit;
        }
    }

    /// <summary>
    /// Its bounds come from the image's pixel size at 100 pixels per unit.
    /// </summary>
    public class Sprite : Object
    {
        public Bounds bounds { get; }

        public Sprite(string name, int pixelWidth, int pixelHeight)
        {
            this.name = name;
            bounds = new Bounds { size = new Vector3(pixelWidth / 100f, pixelHeight / 100f, 0) };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Reads Resources/PATH.png beside the game's build; a missing file gives null.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file))
                stream.ReadExactly(header);
            return new Sprite(Path.GetFileName(path), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20))) as T;
        }

        /// <summary>
        /// Loads at once and only reports done a frame later; Unity loads in the background.
        /// </summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { asset = Load<T>(path) };
    }

    /// <summary>
    /// Done from the frame after the request.
    /// </summary>
    public class ResourceRequest
    {
        readonly int frame = Player.frame;

        public Object asset { get; internal set; }
        public bool isDone => Player.frame > frame;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;

        public void Play() => Console.WriteLine("sound " + clip?.name + " at volume " + volume);
    }

    public class Animator : Component
    {
        /// <summary>
        /// Only prints the state in this stub: layer and normalizedTime are ignored and nothing
        /// animates, while Unity starts the state on that layer at that time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => Console.WriteLine(name + " plays " + stateName);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine("particles at " + transform.position + " size " + transform.localScale.x);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Player.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => Player.activeScene;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool raycastTarget = true;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke() => listeners.ToList().ForEach(call => call());
        }
    }
}
