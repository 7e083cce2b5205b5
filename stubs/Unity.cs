// A plain stand-in for the Unity engine, which can't be had here: only the members that src/ and the
// host example call, and the frame loop (Player) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        List<Transform> children = new List<Transform>();
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only appends this transform to the new parent's child list. Unity also removes it from
        /// any former parent's list and sets transform.parent, which this stub lacks.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                Player.scripts.Add(script);
            }
            return component;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        /// <summary>
        /// Returns nothing, whereas Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Player.Resume(routine);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);
    }

    public record WaitForSeconds(float seconds);

    public static class Screen
    {
        public static bool fullScreen;
        public static int width, height;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            (Screen.width, Screen.height, fullScreen) = (width, height, fullscreen);
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) => down == key;
        public static void Press(KeyCode key) => down = key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
    }

    public class Animator : Component
    {
        public string trigger;
        /// <summary>
        /// Only records the last trigger name. Unity's Animator passes it to an animation state
        /// machine and has no trigger field.
        /// </summary>
        public void SetTrigger(string name) => trigger = name;
    }

    // The frame loop; game time is decimal so that frames of 0.1 s add up exactly.
    public static class Player
    {
        internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static List<(IEnumerator routine, decimal wake)> waiting = new List<(IEnumerator, decimal)>();
        static decimal time;

        // A fresh start: no scene, no screen size, nothing loaded or quit.
        public static void Reset()
        {
            scripts.Clear();
            waiting.Clear();
            Screen.SetResolution(0, 0, true);
            SceneManagement.SceneManager.loadedScene = null;
            Application.hasQuit = false;
        }

        public static void Frame(float seconds)
        {
            time += (decimal)seconds;
            foreach (var script in scripts.FindAll(s => s.gameObject.activeSelf))
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                Call(script, "Update");
            }
            Input.down = null;
            foreach (var due in waiting.FindAll(w => w.wake <= time))
            {
                waiting.Remove(due);
                Resume(due.routine);
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Every yielded value is cast to WaitForSeconds, so yield return null throws here,
                // while Unity resumes such a routine on the next frame.
                waiting.Add((routine, time + (decimal)((WaitForSeconds)routine.Current).seconds));
            }
        }

        static void Call(MonoBehaviour script, string name)
        {
            script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : Component
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }
    public class Toggle : Selectable { }

    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class RawImage : Component { }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
        public float playbackSpeed = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}

namespace UnityEngine.EventSystems { }
