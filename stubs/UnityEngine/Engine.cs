// Stand-in for the Unity engine's player loop (not Unity's code): the scene's objects, the frame,
// messages to scripts by name, and scene loading. The start drives it and builds the scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit, loaded;
        internal static string loading;
        internal static List<GameObject> destroyed = new List<GameObject>();
        static Action<string> build;

        // A launch: an empty scene, time running, the player prefs read anew, then the first scene.
        public static void Open(string sceneName, Action<string> builder)
        {
            objects.Clear();
            destroyed.Clear();
            loading = null;
            quit = false;
            Time.timeScale = 1f;
            PlayerPrefs.values = null;
            build = builder;
            Load(sceneName);
        }

        // Every object not kept goes; the builder makes the scene's objects.
        static void Load(string sceneName)
        {
            objects.RemoveAll(o => !o.kept);
            scene = sceneName;
            loaded = true;
            build(sceneName);
        }

        // Awake and Start for new scripts, Update for every enabled script of every active object,
        // then what the frame destroyed goes and a scene asked for is loaded.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            loaded = false;
            Awaken();
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled))
            {
                Send(script, "Update");
            }
            Input.key = null;
            foreach (GameObject gone in destroyed)
            {
                gone.transform.SetParent(null);
                Remove(gone);
            }
            destroyed.Clear();
            if (loading != null)
            {
                string sceneName = loading;
                loading = null;
                Load(sceneName);
            }
        }

        internal static void Awaken()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        public static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        // Takes the object and its children out of the scene.
        public static void Remove(GameObject gone)
        {
            objects.Remove(gone);
            foreach (Transform child in gone.transform)
            {
                Remove(child.gameObject);
            }
        }

        // Only an object in the scene gets messages.
        public static void Send(GameObject target, string message, object argument = null)
        {
            if (!objects.Contains(target))
            {
                return;
            }
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
            {
                Send(script, message, argument);
            }
        }

        public static void Send(MonoBehaviour script, string message, object argument = null)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }
}
