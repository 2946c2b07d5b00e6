// A plain stand-in for Unity's engine, which no registry serves and these machines can't run.
// It holds only the members that the four scripts and map_scene call: the scene, its frames,
// the mouse, the window and the camera. Nothing is drawn: Unity's renderer is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Makes a copy of the prefab at that position (the prefabs here hold no other component)
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unity copies every component and child of the original, but this stub gives a bare
            // object with only the name and the position.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            return copy;
        }

        // Takes the object out of the scene: out of its parent's children, and out of the frames
        public static void Destroy(GameObject obj)
        {
            // Unity delays destruction to the end of the frame, so the object stays a child until
            // then, but this stub removes it at once.
            obj.transform.parent = null;
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform;
        internal bool destroyed;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // A script joins the frames
            if (component is MonoBehaviour behaviour)
            {
                player_loop.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        // The position in the world
        public Vector3 position;

        // Setting the parent moves the transform into the parent's children
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        // There is no rotation or scale here, so a local point is only moved by the position
        public Vector3 TransformPoint(Vector3 point) => new Vector3(position.x + point.x, position.y + point.y, position.z + point.z);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls the script's own Start or Update by name, as Unity does
        internal void call(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    // The player loop: the host calls frame once per frame
    public static class player_loop
    {
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        // Empties the scene and sets the window and the mouse back
        public static void clear()
        {
            behaviours.Clear();
            Screen.width = 800;
            Screen.height = 600;
            Input.mousePosition = new Vector3(0, 0, 0);
            Array.Clear(Input.held);
            Array.Clear(Input.before);
        }

        public static void frame()
        {
            behaviours.RemoveAll(behaviour => behaviour.gameObject.destroyed);
            // A behaviour added during this frame begins in the next one
            MonoBehaviour[] scene = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in scene.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.call("Start");
            }
            foreach (MonoBehaviour behaviour in scene.Where(behaviour => !behaviour.gameObject.destroyed))
            {
                behaviour.call("Update");
            }
            Input.held.CopyTo(Input.before, 0);
        }
    }

    public static class Input
    {
        // Set by the host: the mouse in pixels and the buttons held (0 left, 1 right, 2 middle)
        public static Vector3 mousePosition;
        public static bool[] held = new bool[3];
        // The buttons held in the frame before
        internal static bool[] before = new bool[3];

        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => held[button] && !before[button];
    }

    public static class Screen
    {
        // The window in pixels, set by the host
        public static int width = 800, height = 600;
    }

    public class Camera : Component
    {
        // The scene's camera; here the one made last
        public static Camera main;

        /// <summary>
        /// Unity's Camera.main is the first enabled camera tagged MainCamera, not the last one
        /// made.
        /// </summary>
        public Camera() => main = this;

        // Orthographic at the origin with Unity's default size 5: the screen's height is 10 world units
        // and its centre is (0,0); pixel 0,0 is the bottom-left corner
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            return new Vector3((point.x - Screen.width / 2f) * 10 / Screen.height, (point.y - Screen.height / 2f) * 10 / Screen.height, point.z);
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        // How it looks; nothing draws it here
        public Material material;
        public float startWidth, endWidth;
        public Color startColor, endColor;
        public string sortingLayerName;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class EdgeCollider2D : Component
    {
        public Vector2[] points;
    }

    public class Shader
    {
        public string name;
        /// <summary>
        /// Unity gives null for a shader it cannot find, but this stub always returns one.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material
    {
        public Shader shader;
        public Material(Shader shader) => this.shader = shader;
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(float d, Vector2 a) => new Vector2(d * a.x, d * a.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public class SerializeFieldAttribute : Attribute
    {
    }
}
