// A plain stand-in for the game engine's object model: objects, components and the transform
// hierarchy, with only the members that the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool Alive => true;

        // A destroyed object tests false and equals null, as in the engine.
        public static implicit operator bool(Object o) => !(o is null) && o.Alive;
        public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>
        /// Copies a GameObject with its children and components. Fields and array items of the copies
        /// that pointed inside the original point at the matching copies.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // In this stub only a GameObject can be copied and the rotation argument is ignored,
            // unlike Unity, which also copies components and applies the rotation.
            GameObject copy = ((GameObject)original).CopyTree(null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            foreach (Component component in map.Values.OfType<Component>())
            {
                component.PointInside(map);
            }
            foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>())
            {
                // In this stub Awake runs on every copied behaviour, even under inactive objects,
                // unlike Unity, which wakes only behaviours on active objects.
                Engine.Call(behaviour, "Awake");
            }
            return copy;
        }

        /// <summary>Removes the object and its children at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // In this stub the cast means only a GameObject can be destroyed, unlike Unity, which
            // can also destroy a single component.
            Engine.Destroyed.Add((GameObject)obj);
        }

        /// <summary>The components of type T on the active objects of the scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Objects.Where(o => o.Running).SelectMany(o => o.Components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool IsPrefab, IsDestroyed;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            AddComponent(typeof(Transform));
            Engine.Objects.Add(this);
        }

        public string tag { get; set; }
        public Transform transform => (Transform)Components[0];
        public bool activeSelf => active;

        internal override bool Alive => !IsDestroyed;

        // In the scene (not a prefab, not destroyed), active, and under active parents.
        internal bool Running => !IsDestroyed && !IsPrefab && active
            && (transform.parent is null || transform.parent.gameObject.Running);

        public void SetActive(bool value)
        {
            // In this stub changing active calls no OnEnable or OnDisable, unlike Unity, which
            // calls them.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(required.Type) is null)
                {
                    AddComponent(required.Type);
                }
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            Components.Add(component);
            if (component is MonoBehaviour behaviour && Running)
            {
                Engine.Call(behaviour, "Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        private Component GetComponent(Type type)
        {
            return Components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>Calls the named method on every component of this object that has one.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in Components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(behaviour, methodName);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            // In this stub a tag that is not defined gives null, unlike Unity, which throws.
            return Engine.Objects.FirstOrDefault(o => o.Running && o.tag == tag);
        }

        public static GameObject Find(string name)
        {
            // In this stub only an exact name matches, unlike Unity, which also accepts a path
            // such as "Parent/Child".
            return Engine.Objects.FirstOrDefault(o => o.Running && o.name == name);
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localScale = transform.localScale;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            foreach (Component component in Components.Skip(1))
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.Components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.Children.ToList())
            {
                child.gameObject.CopyTree(copy.transform, map);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            IsDestroyed = true;
            // In this stub no OnDestroy is called on the destroyed behaviours, unlike Unity.
            transform.parent?.Children.Remove(transform);
            foreach (Transform child in transform.Children.ToList())
            {
                child.gameObject.DestroyTree();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal override bool Alive => gameObject.Alive;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        internal void PointInside(Dictionary<Object, Object> map)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value is Object reference && map.TryGetValue(reference, out Object copy))
                    {
                        field.SetValue(this, copy);
                    }
                    else if (value is Object[] items)
                    {
                        var copies = (Object[])items.Clone();
                        for (int i = 0; i < copies.Length; i++)
                        {
                            if (!(copies[i] is null) && map.TryGetValue(copies[i], out Object itemCopy))
                            {
                                copies[i] = itemCopy;
                            }
                        }
                        field.SetValue(this, copies);
                    }
                }
            }
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // In this stub a world position is the sum of the local positions alone, unlike Unity,
            // which also applies each parent's rotation and scale.
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                parentTransform?.Children.Remove(this);
                parentTransform = value;
                value?.Children.Add(this);
                position = worldPosition;
            }
        }

        public Transform Find(string childName)
        {
            return Children.FirstOrDefault(c => c.name == childName);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        internal bool ActiveAndEnabled => enabled && gameObject.Running;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;

        /// <summary>Calls the named method, private ones too, after the delay in seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Invokes.Add((this, methodName, Time.time + time));
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.Started = false;
            return copy;
        }
    }
}
