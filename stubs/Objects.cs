// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public string name { get { return _name; } set { _name = value; } }

        /// <summary>As in the engine, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.FindObjectsOfType<T>(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool asset;
        readonly Transform _transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            Engine.Created(this);
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == selfActive) return;
            bool was = activeInHierarchy;
            selfActive = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Engine.Attach(this, c);
            return c;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b) Engine.Call(b, methodName);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
        public Transform transform { get { return _gameObject.transform; } }
        public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
        public new string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true;
        internal bool awoken;
        internal bool started;
        internal bool live;

        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (value == enabledSelf) return;
                enabledSelf = value;
                if (_gameObject != null) Engine.ActiveChanged(_gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        /// <summary>Starts the named method's coroutine, passing the value if one is given. As in the engine, the
        /// method must take as many parameters as are given; if not, an error is logged and nothing starts.</summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var method = Engine.Method(GetType(), methodName);
            int given = value == null ? 0 : 1, needed = method.GetParameters().Length;
            if (needed != given)
            {
                Engine.Error("Failed to call function " + methodName + " of class " + GetType().Name + ": called with " + given
                    + " parameter but the function requires " + needed + ".");
                return null;
            }
            return StartCoroutine((IEnumerator)method.Invoke(this, given == 0 ? null : new[] { value }));
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal Transform() { }

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string name)
        {
            foreach (Transform t in children)
                if (t.gameObject.name == name) return t;
            return null;
        }

        /// <summary>Scale in the world, ignoring rotation.</summary>
        public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 local = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
                Vector3 s = _parent.lossyScale;
                localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void SetParent(Transform newParent)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (_parent != null) _parent.children.Remove(this);
            _parent = newParent;
            if (_parent != null) _parent.children.Add(this);
            position = pos;
            rotation = rot;
            Vector3 ps = _parent == null ? new Vector3(1, 1, 1) : _parent.lossyScale;
            localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            if (was != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject);
        }

        internal void Attach(Transform newParent)
        {
            _parent = newParent;
            newParent.children.Add(this);
        }

        internal void Detach()
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = null;
        }

        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
        }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
