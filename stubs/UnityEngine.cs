// A plain stand-in of the Unity engine, not the engine: only the members that src/ and example/
// call. What the engine or the device reports is plain state that the caller sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
    public enum SystemLanguage { English, Japanese }
    public enum ScreenOrientation { Portrait }
    public enum DeviceOrientation { Unknown }
    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public struct LocationInfo
    {
        public float latitude, longitude;
    }

    public class LocationService
    {
        public bool isEnabledByUser;
        public LocationServiceStatus status;
        public LocationInfo lastData;
        public void Start()
        {
            // Start sets the final status at once, Running or Failed, unlike Unity, where the
            // service reports Initializing for a while first.
            status = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static SystemLanguage systemLanguage;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static bool fullScreen;
        public static float dpi;
        public static int width, height;
        public static Resolution currentResolution;
        public static ScreenOrientation orientation;
    }

    public static class Input
    {
        public static DeviceOrientation deviceOrientation;
        public static LocationService location = new LocationService();
    }

    public class GameObject
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            scene.Add(this);
            foreach (Type T in types)
            {
                AddComponent(T);
            }
            if (transform == null)
            {
                AddComponent(typeof(Transform));
            }
        }

        /// <summary>
        /// The object list is never cleared, so this returns the newest object with the name, even
        /// one from an earlier Build. Unity searches only active objects.
        /// </summary>
        public static GameObject Find(string name) => scene.LastOrDefault(G => G.name == name);

        public Component AddComponent(Type type)
        {
            Component C = (Component)Activator.CreateInstance(type);
            C.gameObject = this;
            components.Add(C);
            transform ??= C as Transform;
            return C;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method on each component that has one.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component C in components)
            {
                // An object that has no receiver is passed over silently, unlike Unity's default,
                // which logs an error.
                C.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(C, null);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector2 localPosition;

        public void SetParent(Transform parent) => parent.children.Add(this);

        public Transform Find(string name) => children.FirstOrDefault(C => C.gameObject.name == name);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition, sizeDelta;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
    }
}

namespace UnityEngine.UI
{
    /// <summary>A text whose preferred size is 7 units a character across and 14 a line down.</summary>
    public class Text : MonoBehaviour
    {
        public string text = "";
        public RectTransform rectTransform => GetComponent<RectTransform>();
        public float preferredWidth => text.Split('\n').Max(L => L.Length) * 7f;
        public float preferredHeight => text.Split('\n').Length * 14f;
    }

    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution;
    }
}
