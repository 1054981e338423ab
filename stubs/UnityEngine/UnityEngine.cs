// A stand-in for Unity's scripting API, not Unity: what the scripts call and the example needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        W, S, A, D
    }

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    }

    public struct Color
    {
        public float a;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static string held;

        /// <summary>
        /// Compares the key's name with the held command word, not a keyboard.
        /// </summary>
        public static bool GetKey(KeyCode key) => key.ToString() == held;
    }

    public static class Application
    {
        public static bool quitting;

        public static void Quit() => quitting = true;
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public static List<GameObject> scene = new();
        public string name;
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new();
        public Component[] components;

        public GameObject(string name, params Component[] components)
        {
            this.name = name;
            this.components = components;
            Array.ForEach(components, component => component.gameObject = this);
            scene.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Collider2D : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Component
    {
        private Dictionary<string, int> integers = new();

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }

    public class Invocation
    {
        public string method;
        public float delay, rate;
    }

    public class MonoBehaviour : Component
    {
        public List<Invocation> invoked = new();

        /// <summary>
        /// Removes the object at once, where Unity destroys it at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, float.PositiveInfinity);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => invoked.Add(new Invocation { method = methodName, delay = time, rate = repeatRate });
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<int> loader;

        /// <summary>
        /// Runs the loader at once, mid-frame, where Unity finishes the load in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => loader(sceneBuildIndex);
    }
}
