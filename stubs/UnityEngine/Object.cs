// Stand-in for the Unity engine, written from the calls of this game's scripts; not Unity itself.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only GameObjects can be copied: passing a component throws here, while Unity copies
            // the component's GameObject and returns the matching component.
            GameObject copy = Copy((GameObject)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Copy(original as GameObject, parent) as T;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // A component passed here is ignored, whereas Unity removes that component from its
            // GameObject.
            if (obj is GameObject gameObject)
            {
                Engine.Destroy(gameObject, t);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Only objects of the scene list are kept, so passing a component has no effect,
            // unlike Unity, which keeps that component's whole GameObject.
            Engine.kept.Add(target);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.scene.SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        // A copied field that points at the original or one of its components points at the copy's.
        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = (GameObject)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { [original] = copy };
            copy.components = new List<Component>();
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                map[component] = clone;
                copy.components.Add(clone);
            }
            foreach (Object clone in map.Values)
            {
                for (System.Type type = clone.GetType(); type != typeof(object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(clone) is Object value && map.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(clone, mapped);
                        }
                    }
                }
            }
            copy.transform.parent = parent;
            Engine.scene.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent;
        public Quaternion rotation;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }
}
