// A plain stand-in for the Unity engine: what the game calls, and PlayerLoop.Frame to run a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => this * (1 / magnitude);
}

public struct Quaternion { public static Quaternion identity; }

public class Object
{
    public string name;
    internal static List<GameObject> destroyed = new();
    // At the frame's end, with its children.
    public static void Destroy(Object obj) => destroyed.Add((GameObject)obj);

    /// <summary>
    /// Only the name plus "(Clone)", the tag and the position carry over, not components or
    /// children, unlike Unity, which copies the whole object.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new GameObject(original.name + "(Clone)") { tag = original.tag, transform = { position = position } };
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class MonoBehaviour : Component { }

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag;
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() => GetComponent<T>()
        ?? all.Where(g => g.transform.parent == transform).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
}

public class Transform : Component
{
    Vector3 local;
    public Transform parent;
    public Vector3 right, localScale;

    public Vector3 position
    {
        // Parent offsets just add up, unlike Unity, which also applies the parent's rotation and
        // scale.
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value - parent.position;
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public Vector2 position => transform.position;
}

public class SpriteRenderer : Component { public bool flipX, flipY; }
public class Collider2D : Component { }
public class Collision2D { }

public static class Physics2D
{
    /// <summary>
    /// Any collider whose object position is within 0.5 units of the point counts, unlike Unity,
    /// which tests the point against the collider's shape.
    /// </summary>
    public static Collider2D OverlapPoint(Vector2 point) =>
        PlayerLoop.Active<Collider2D>().FirstOrDefault(c => (c.transform.position - point).magnitude < 0.5f);
}

// Screen coordinates are world coordinates here.
public class Camera
{
    public static Camera main = new();
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public static class Input
{
    public static float horizontal, vertical;
    public static bool leftButton;
    public static Vector3 mousePosition;
    /// <summary>
    /// Any axis other than "Horizontal" gives the vertical value, whereas Unity throws for an axis
    /// that is not set up.
    /// </summary>
    public static float GetAxisRaw(string axis) => axis == "Horizontal" ? horizontal : vertical;
    public static bool GetMouseButton(int button) => button == 0 && leftButton;
}

public static class Time { public static float time, deltaTime, fixedDeltaTime; }

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class PlayerLoop
{
    static HashSet<Component> started = new();

    internal static List<T> Active<T>() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

    /// <summary>
    /// Only non-public methods are found, so a public Start or Update never runs, unlike Unity.
    /// </summary>
    static void Call(string method, bool once = false)
    {
        foreach (Component c in Active<Component>())
            if (!once || started.Add(c))
                c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
    }

    static bool Gone(GameObject g) => Object.destroyed.Contains(g) || g.transform.parent != null && Gone(g.transform.parent.gameObject);

    public static void Frame(float seconds)
    {
        Time.time += seconds;
        Time.deltaTime = Time.fixedDeltaTime = seconds;
        Call("Start", true);
        Call("FixedUpdate");
        foreach (Rigidbody2D body in Active<Rigidbody2D>())
            body.transform.position += (Vector3)body.velocity * seconds;
        Call("Update");
        GameObject.all.RemoveAll(Gone);
        Object.destroyed.Clear();
    }
}
