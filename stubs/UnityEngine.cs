// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the scripts
// call, and the host's frame loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates only the Unity members the scripts use, plus a frame loop that starts and updates each
/// MonoBehaviour.
/// </summary>
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;
}

public class Object
{
    public string name;

    /// <summary>
    /// This stub builds an empty GameObject named after the original and copies no components, so
    /// the result is null unless T is GameObject; Unity clones the original as T.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var clone = new GameObject(original.name + "(Clone)");
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone as T;
    }

    public static void Destroy(Object obj)
    {
        // Only a component is removed, and at once; a GameObject stays in the scene, while Unity
        // destroys both later in the frame.
        if (obj is Component component)
            component.gameObject.components.Remove(component);
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform = Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
        Engine.scene.Add(this);
    }

    public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
    public T AddComponent<T>() where T : Component, new() => Attach(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;

    // The host delivers OnCollisionEnter and OnTriggerEnter through this.
    public void SendMessage(string method, object value)
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            Engine.Call(behaviour, method, value);
    }

    T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
    public Transform root => parent == null ? this : parent.root;
}

public class RectTransform : Transform
{
    public Vector3 anchoredPosition3D;

    // Turns in place: every caller turns an element about its own position.
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        rotation.eulerAngles += axis * angle;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    internal List<(float at, IEnumerator routine)> waits = new();

    public void StartCoroutine(IEnumerator routine) => Step(routine);

    public void Invoke(string method, float time) => waits.Add((Engine.time + time, Call(method)));

    IEnumerator Call(string method)
    {
        Engine.Call(this, method);
        yield break;
    }

    internal void Step(IEnumerator routine)
    {
        // Any yield but WaitForSeconds, a nested IEnumerator included, resumes next frame; Unity
        // first runs a nested routine to its end.
        if (routine.MoveNext())
            waits.Add((Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), routine));
    }
}

public class Collision
{
    public Transform transform;
}

public class Collider : Component { }

public class MeshCollider : Collider
{
    public bool isTrigger;
}

public class Rigidbody : Component { }

public class Animator : Behaviour { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip, float volume) => Debug.Log("PlayOneShot " + clip.name);
}

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool isEditor;
    public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Held in memory only; Unity saves them between runs.
    /// </summary>
    static Dictionary<string, int> prefs = new();
    public static int GetInt(string key) => prefs.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => prefs[key] = value;
}

public class WWW
{
    public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
}

// The device's Java side: an object writes down the calls made on it.
public class AndroidJavaObject
{
    string className;
    List<string> calls = new();

    public AndroidJavaObject(string className) { this.className = className; }

    public T Call<T>(string method, params object[] args)
    {
        Call(method, args);
        // Returns this object cast to T, not a Java result as Unity does.
        return (T)(object)this;
    }

    public void Call(string method, params object[] args)
    {
        calls.Add(method + "(" + string.Join(", ", args) + ")");
        if (method == "startActivity")
            Debug.Log(className + " startActivity: " + string.Join(" ", ((AndroidJavaObject)args[0]).calls));
    }

    public T GetStatic<T>(string field) =>
        (T)(typeof(T) == typeof(string) ? className + "." + field : (object)new AndroidJavaObject(className + "." + field));
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class WaitForEndOfFrame { }

// The host's part: the scene and its frame loop.
public static class Engine
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal static float time;

    // Start once, then Update; coroutines and Invoke timers move on in scaled time.
    public static void Frame(float dt)
    {
        Time.deltaTime = dt * Time.timeScale;
        time += Time.deltaTime;
        foreach (var behaviour in scene.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // Runs even when enabled is false; Unity skips disabled behaviours.
            Call(behaviour, "Update");
            foreach (var wait in behaviour.waits.Where(w => w.at <= time).ToList())
            {
                behaviour.waits.Remove(wait);
                behaviour.Step(wait.routine);
            }
        }
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 1 / 60f)
            Frame(1 / 60f);
    }

    // A fresh scene, as after a scene load: PlayerPrefs stay.
    public static void Clear()
    {
        scene.Clear();
        time = 0;
        Time.timeScale = 1;
    }

    internal static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
}
