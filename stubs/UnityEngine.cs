// A plain stand-in for the Unity engine: what src/ calls and example/ needs; no physics, drawing or sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Space, I, M, R, Q }
    public record struct Vector2(float x, float y);
    public record struct Vector3(float x, float y, float z);
    public struct Quaternion { public static Quaternion identity; }

    public class GameObject
    {
        public string tag;
        public Transform transform;
        internal List<Component> components = new();

        public GameObject() => transform = AddComponent<Transform>();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        // Calls the method of that name on each of the object's scripts.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components)
            {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // A copy of the object and its scripts, added to the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var o = new GameObject { tag = original.tag };
            foreach (var c in original.components)
                if (c is not Transform) o.Add((Component)c.MemberwiseClone());
            o.transform.position = position;
            SceneManagement.SceneManager.objects.Add(o);
            return o;
        }

        // Out of the scene; the host's frame holds it to the end.
        public static void Destroy(GameObject obj) => SceneManagement.SceneManager.objects.Remove(obj);
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Collision2D { public GameObject gameObject; }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new(); // set by the host each frame
        public static float horizontal;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
    }

    public static class Time { public static float deltaTime = 0.02f; }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int asked = -1; // for the host to load at the frame's end
        public static List<GameObject> objects = new(); // the loaded scene's, oldest first
        public static void LoadScene(int sceneBuildIndex) => asked = sceneBuildIndex;
    }
}
