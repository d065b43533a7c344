// Stand-in for the Unity engine, not the engine: an object of the scene (or a prefab) with its
// components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool prefab;
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // The Transform is not put in components, so GetComponent<Transform>() gives null in
            // this stub, unlike Unity, which returns it.
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        internal bool isPrefab => transform.root.gameObject.prefab;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal IEnumerable<GameObject> Hierarchy()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Hierarchy()));
        }

        internal List<MonoBehaviour> Behaviours()
        {
            return components.OfType<MonoBehaviour>().ToList();
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            List<GameObject> before = Hierarchy().Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (isPrefab || Engine.loading)
            {
                return;
            }
            foreach (GameObject g in value ? Hierarchy().Where(g => g.activeInHierarchy).ToList() : before)
            {
                foreach (MonoBehaviour b in g.Behaviours())
                {
                    if (value)
                    {
                        Engine.Wake(b);
                    }
                    else
                    {
                        Engine.Disable(b);
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (!Engine.loading && !isPrefab && c is MonoBehaviour b)
            {
                Engine.Wake(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            // The object's own component counts even when the object is inactive, unlike Unity,
            // which searches only active objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children.Where(t => t.gameObject.activeInHierarchy))
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            return Engine.Scene().FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Scene().Where(g => g.tag == tag).ToArray();
        }
    }
}
