// Stand-in for the Unity engine: the objects of the loaded scene, and the look-ups that the scripts make in it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // every object made so far; a newer one is found first, as a newly laid out scene replaces the one before
        internal static readonly List<Object> scene = new List<Object>();

        public Object()
        {
            lock (scene) scene.Add(this);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            lock (scene) return scene.OfType<T>().LastOrDefault();
        }
    }

    public class MonoBehaviour : Object
    {
        public Transform transform { get; internal set; }
    }

    public class GameObject : Object
    {
        public Transform transform { get; } = new Transform();
        public string tag { get; set; }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            lock (scene) return scene.OfType<GameObject>().LastOrDefault(o => o.tag == tag);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            // Unity runs the new component's Awake here; this stub runs none.
            var component = new T();
            component.transform = transform;
            return component;
        }
    }
}
