// Stand-in for the Unity engine: time, screen, camera, logging, PlayerPrefs, sprites, animators,
// audio and particles. Nothing is drawn; what a person would hear or see outside the game's own
// screen is printed, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return Host.frameTime; }
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /** The active camera tagged MainCamera. */
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        /** Orthographic, looking along +z; z is the distance in front of the camera. */
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * halfWidth,
                p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, p.z + position.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /** Prints the address; no network is used. */
        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    /** key=value lines in PlayerPrefs.txt in the working directory, so values last from run to run. */
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return HasKey(key) ? int.Parse(Values[key]) : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return HasKey(key) ? Values[key] : string.Empty; }
        public static void SetString(string key, string value) { Set(key, value); }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(file);
        }
    }

    /** A blank placeholder image of a size, in world units. */
    public class Sprite : Object
    {
        public Vector2 size;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }

        public Bounds bounds
        {
            get { return new Bounds(transform.position, sprite != null ? sprite.size : new Vector2(0, 0)); }
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    /** Holds the parameters; nothing plays. A set trigger reads as a true bool. */
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public float speed { get; set; } = 1;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public class AudioClip : Object
    {
    }

    /** Prints each sound played and each change of the looping music. */
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        bool playing;

        public void Play()
        {
            playing = true;
            Console.WriteLine((loop ? "music: " : "sound: ") + clip.name);
        }

        public void Stop()
        {
            if (playing)
                Console.WriteLine(loop ? "music: off" : "sound: off");
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    /** Nothing is drawn. */
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
