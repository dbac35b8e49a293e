// Stand-in for Unity's runtime services: time, input, screen and camera, logging, JSON, files, assets, animator and audio.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        /// <summary>
        /// The value stays fixed at one sixtieth of a second in this stub, unlike Unity, which
        /// measures each frame.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public enum KeyCode
    {
        None,
        Space,
        A,
        D,
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static HashSet<string> buttons = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool mouseButtonDown;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key) && !lastKeys.Contains(key);
        }

        public static bool GetButton(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can report a press in this stub, unlike Unity, where 1 and 2 report
            // the right and middle buttons.
            return button == 0 && mouseButtonDown;
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            // The first active camera found is returned in this stub, unlike Unity, which looks
            // for a camera tagged MainCamera.
            get { return Object.FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x / Screen.width * 2 - 1) * halfWidth, center.y + (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            // Json.NET also writes public properties and dictionaries, which Unity's JsonUtility
            // leaves out, so output can differ from Unity's.
            return JsonConvert.SerializeObject(obj);
        }

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }

    public static class Application
    {
        static string dataPath;

        public static string persistentDataPath
        {
            get
            {
                dataPath = dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "StardustHyperdrive");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Material : Object
    {
    }

    public class Mesh : Object
    {
        public Vector2[] uv = new Vector2[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public static class Shader
    {
        static Dictionary<string, Texture2D> globalTextures = new Dictionary<string, Texture2D>();

        public static void SetGlobalTexture(string name, Texture2D value)
        {
            globalTextures[name] = value;
        }

        public static Texture2D GetGlobalTexture(string name)
        {
            return globalTextures.TryGetValue(name, out var texture) ? texture : null;
        }
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public double playTime;
        public List<AudioClip> oneShots = new List<AudioClip>();

        public void Play()
        {
            PlayScheduled(AudioSettings.dspTime);
        }

        public void PlayScheduled(double time)
        {
            // isPlaying stays true after the clip's length has passed in this stub, unlike Unity,
            // which clears it once playback ends.
            isPlaying = true;
            playTime = time;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShots.Add(clip);
        }
    }

    public static class AudioSettings
    {
        public static double dspTime
        {
            get { return Time.now; }
        }
    }
}
