// Stand-in for the Unity engine (not Unity's code): GameObject and the components that Shape Stack uses.
// A new GameObject is in the scene; what would leave the engine for the phone (a sound) is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public int layer;
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Here SetActive only sets the flag. Unity also sends OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// The transform is not in components here, so GetComponent&lt;Transform&gt;() gives null,
        /// unlike Unity, which returns the transform.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Awake waits for the next frame or Instantiate here. Unity calls Awake during
        /// AddComponent on an active object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    // Awake, Start, Update and the other messages are called by name, as Unity calls them.
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    // A plain camera: a screen point is the same world point.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            // This gives the first camera found, whatever its tag. Unity gives the first enabled
            // camera tagged MainCamera.
            get { return (Camera)FindObjectsOfType(typeof(Camera)).FirstOrDefault(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("sound: " + gameObject.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;

        public void MovePosition(Vector3 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
