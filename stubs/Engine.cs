// STAND-IN of the Unity engine (UnityEngine), since Unity can't run on these machines: only the members
// that the game's scripts, the example and the tests call. There is no renderer and no sound device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool active = true;
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public void SetActive(bool value) { active = value; }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // The active object of that name.
        public static GameObject Find(string name) { return SceneManager.objects.Find(o => o.active && o.name == name); }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    // Invoke and InvokeRepeating call the script's method of that name on the scene's clock.
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { SceneManager.Schedule(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { SceneManager.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { SceneManager.Cancel(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public void Translate(Vector3 translation) { position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Sprite
    {
        public string name;
        public Bounds bounds;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;
    }

    // A phone held upright.
    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920, whereas Unity's Screen reports the size of the actual screen or
        /// window.
        /// </summary>
        public const int width = 1080, height = 1920;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive); }
    }

    // Kept in memory, every value as text.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> prefs = new Dictionary<string, string>();
        /// <summary>
        /// Any stored text that parses as an int is read, so SetString("Level", "3") and then
        /// GetInt("Level") gives 3, which is how Build's saved pairs reach GetInt. Unity keeps
        /// string and int values apart and would give 0 here.
        /// </summary>
        public static int GetInt(string key) { int value; int.TryParse(GetString(key), out value); return value; }
        public static string GetString(string key) { string value; return prefs.TryGetValue(key, out value) ? value : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public enum SystemLanguage { English, Spanish }

    // The machine's language: Spanish where the user's culture is, else English.
    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
        }
    }

    public class AudioClip
    {
        public string name;
    }

    // No sound device: what would be heard is written to the console.
    public class AudioSource : Behaviour
    {
        public void Play() { Debug.Log("sound: " + gameObject.name); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("sound: " + clip.name); }
    }

    // No renderer: nothing moves on a trigger.
    public class Animator : Behaviour
    {
        /// <summary>
        /// The empty body ignores the trigger. Unity's Animator sets the trigger parameter for its
        /// state machine.
        /// </summary>
        public void SetTrigger(string name) { }
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable = true;
    }
}
