using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds one scene's objects as the Unity editor saved them: names, parents, first active
    /// state, components and the values of their serialized fields.
    /// </summary>
    public sealed class Builder
    {
        readonly List<GameObject> made = new List<GameObject>();

        public GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.parent = parent?.transform;
            go.SetActive(active);
            made.Add(go);
            return go;
        }

        public T Add<T>(GameObject go, params (string field, object value)[] values) where T : Component
        {
            T c = go.AddComponent<T>();
            foreach (var (field, value) in values) Set(c, field, value);
            return c;
        }

        public Component Add(Type type, GameObject go) => type == null ? null : go.AddComponent(type);

        public Text Text(string name, GameObject parent, string text = "")
        {
            Text t = Add<Text>(Obj(name, parent));
            t.text = text;
            return t;
        }

        public Image Image(string name, GameObject parent) => Add<Image>(Obj(name, parent));

        /// <summary>A button that calls its handler when clicked; a locked one starts non-interactable.</summary>
        public Button Button(string name, GameObject parent, Action handler, bool locked = false)
        {
            Button b = Add<Button>(Obj(name, parent));
            b.onClick = handler;
            b.interactable = !locked;
            return b;
        }

        /// <summary>A handler that calls a script's method by name, with its argument where it takes one.</summary>
        public static Action Call(object target, string method, params object[] args) => () =>
        {
            try { target.GetType().GetMethod(method).Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Throw(e.InnerException); }
        };

        /// <summary>Blank objects for the named fields of a script, made under parent.</summary>
        public void Under(GameObject parent, object script, params string[] fields)
        {
            foreach (string field in fields)
            {
                Type type = Field(script.GetType(), field).FieldType;
                Set(script, field, type == typeof(GameObject) ? Obj(field, parent, false) : Add(type, Obj(field, parent)));
            }
        }

        /// <summary>Ten objects, each with a component of type T, named "name 0" to "name 9".</summary>
        public T[] Many<T>(string name, GameObject parent, bool active = true) where T : Component =>
            Enumerable.Range(0, 10).Select(i => Add<T>(Obj(name + " " + i, parent, active))).ToArray();

        /// <summary>A prefab: a blank placeholder kept outside the scene, for the scripts to instantiate.</summary>
        public GameObject Prefab(string name, string tag = "Untagged")
        {
            var go = new GameObject(name) { tag = tag };
            return go.LeaveScene();
        }

        /// <summary>Sets a field of a script by name, whatever its access, as the Inspector does.</summary>
        public static void Set(object target, string field, object value)
        {
            FieldInfo f = Field(target.GetType(), field) ?? throw new ArgumentException(target.GetType().Name + " has no field " + field);
            f.SetValue(target, value);
        }

        static FieldInfo Field(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null) return f;
            }
            return null;
        }

        /// <summary>
        /// Gives every serialized object field that the table left empty a value: the scene's own
        /// script of that type where there is one, else a blank new object of its type (a plain
        /// object starts hidden); arrays get ten.
        /// </summary>
        public void Fill()
        {
            foreach (Component c in made.ToArray().SelectMany(o => o.GetComponents<Component>()))
            {
                if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Engine).Assembly) continue;
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null) continue;
                    Type type = f.FieldType;
                    if (type.IsArray && Referable(type.GetElementType()))
                    {
                        Array items = Array.CreateInstance(type.GetElementType(), 10);
                        for (int i = 0; i < 10; i++) items.SetValue(Blank(type.GetElementType(), f.Name + " " + i, c.gameObject), i);
                        f.SetValue(c, items);
                    }
                    else if (Referable(type)) f.SetValue(c, Blank(type, f.Name, c.gameObject));
                }
            }
        }

        static bool Referable(Type type) => type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);

        object Blank(Type type, string name, GameObject owner)
        {
            Component existing = made.Select(o => o.GetComponent(type)).FirstOrDefault(x => x != null);
            if (existing != null && typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(Engine).Assembly) return existing;
            GameObject go = Obj(name, owner, type != typeof(GameObject));
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            return go.AddComponent(type);
        }
    }
}
