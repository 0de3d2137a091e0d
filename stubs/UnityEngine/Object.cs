// Stand-in for the Unity engine (not Unity's code): its base object, with Instantiate, Destroy,
// DontDestroyOnLoad and FindObjectsOfType, as far as Shape Stack's scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the object with its children and components: new component instances whose public fields
        // are copied (pointing into the clone where they pointed into the original), private ones left as new.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject clone = Clone(original, null, clones);
            foreach (KeyValuePair<Object, Object> pair in clones.Where(p => p.Key is Component))
            {
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    field.SetValue(pair.Value, value is Object known && clones.ContainsKey(known) ? clones[known] : value);
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Awaken();
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> clones)
        {
            GameObject clone = new GameObject(original.name) { layer = original.layer, tag = original.tag, activeSelf = original.activeSelf };
            clones[original] = clone;
            clone.transform.SetParent(parent);
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            foreach (Component component in original.components)
            {
                clones[component] = clone.AddComponent(component.GetType());
            }
            foreach (Transform child in original.transform)
            {
                Clone(child.gameObject, clone.transform, clones);
            }
            return clone;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }

        public static void DontDestroyOnLoad(Component target)
        {
            target.gameObject.kept = true;
        }

        // The scene's active objects and their components of the type, in an array of that element type.
        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = Engine.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.Cast<Object>().Prepend(o)).Where(type.IsInstanceOfType).ToArray();
            Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return typed;
        }
    }
}
