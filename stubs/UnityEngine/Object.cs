// A stand-in for the Unity engine, which cannot run here: the scene's objects and components, as far as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.components.Clear();
            foreach (var component in original.components)
            {
                // Copies only this object's own components, shallowly and with no child objects,
                // unlike Unity, which clones the whole hierarchy.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.SetParent(parent);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            this.AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; internal set; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Always "Untagged" in this stub, unlike Unity, where each object keeps its own settable
        /// tag.
        /// </summary>
        public string tag => "Untagged";

        internal bool activeInHierarchy => this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

        internal string path => (this.transform.parent == null ? "" : this.transform.parent.gameObject.path) + "/" + this.name;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform transform)
            {
                if (this.transform != null)
                {
                    transform.parent = this.transform.parent;
                    transform.localPosition = this.transform.localPosition;
                    this.components.Remove(this.transform);
                }
                this.transform = transform;
            }
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (value == this.activeSelf)
            {
                return;
            }
            this.activeSelf = value;
            if (!value)
            {
                Engine.coroutines.RemoveAll(c => c.owner.gameObject == this);
            }
            foreach (var behaviour in this.components.OfType<Behaviour>().Where(b => b.enabled && Engine.seen.Contains(b)).ToList())
            {
                Engine.Send(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }

        public static GameObject Find(string path)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && (path.StartsWith("/") ? o.path == path : o.path.EndsWith("/" + path)));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => this.gameObject.transform;

        public override string name
        {
            get => this.gameObject.name;
            set => this.gameObject.name = value;
        }

        public string tag => this.gameObject.tag;

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; internal set; }

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            // Parent positions are simply added, with no rotation or scale, unlike Unity's
            // Transform.
            get => this.parent == null ? this.localPosition : this.parent.position + this.localPosition;
            set => this.localPosition = this.parent == null ? value : value - this.parent.position;
        }

        public int childCount => Engine.objects.Count(o => o.transform.parent == this);

        public void SetParent(Transform parent)
        {
            // Keeps the local position, so the world position moves with the new parent, unlike
            // Unity's SetParent, which keeps the world position by default.
            this.parent = parent;
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect { get; set; } = new Rect { width = 100, height = 100 };

        public Vector2 anchoredPosition => new Vector2(this.localPosition.x, this.localPosition.y);
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => this.isEnabled;
            set
            {
                if (value != this.isEnabled)
                {
                    this.isEnabled = value;
                    if (this.gameObject.activeInHierarchy && Engine.seen.Contains(this))
                    {
                        Engine.Send(this, value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;

        internal void Resume()
        {
            if (this.routine.MoveNext())
            {
                // Any yield other than WaitForSeconds resumes on the next frame here, whereas
                // Unity also waits for a yielded nested coroutine.
                this.resumeAt = Time.time + ((this.routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                Engine.coroutines.Remove(this);
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class SerializeField : Attribute
    {
    }
}
