// Stands in for the Unity engine's object model (the engine is not rebuilt): objects, components,
// scripts and their coroutines, with only what the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>Destroys the object t seconds from now, at once for 0.</summary>
        public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);

        internal virtual void Remove() => destroyed = true;

        /// <summary>False for a destroyed object, as in the engine.</summary>
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Host.Added(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            Host.Tell(name + (value ? " shown" : " hidden"));
        }

        // Destroys it with its components, quietly, as a scene that is unloaded does.
        internal void Unload()
        {
            destroyed = true;
            foreach (var component in components) component.destroyed = true;
            components.Clear();
        }

        internal override void Remove()
        {
            Unload();
            Host.objects.Remove(this);
            Host.Tell(name + " destroyed");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
            Host.Tell(gameObject.name + ": " + GetType().Name + " destroyed");
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    /// <summary>A script on an animator state; only has to build.</summary>
    public class StateMachineBehaviour : Object
    {
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Transform : Component
    {
        Vector3 current;

        public Vector3 position
        {
            get => current;
            set
            {
                if (value.Equals(current)) return;
                current = value;
                Host.Tell(gameObject.name + " moved to " + value);
            }
        }
    }
}
