// Stand-in for Unity's engine (UnityEngine), which can't be had here: the scene's objects,
// components and transforms, written from the scripts' calls. Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;
        string mName;

        public virtual string name { get { return mName; } set { mName = value; } }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.mDestroyed, bNull = (object)b == null || b.mDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original) { return Engine.Copy((GameObject)original); }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t) { Engine.Schedule(obj, t, null, () => Engine.DestroyNow(obj)); }

        /// <summary>
        /// This stub accepts only a GameObject and throws on the cast for a component, unlike
        /// Unity, which keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).mKeep = true; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal bool mActive = true, mKeep;
        internal List<Component> mComponents = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.mObjects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return mActive && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { mActive = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            mComponents.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in mComponents)
                if (c is T found) return found;
            return null;
        }

        public T[] GetComponents<T>() where T : Component { return mComponents.OfType<T>().ToArray(); }

        public static GameObject Find(string name)
        {
            // Only an exact name matches in this stub, unlike Unity, which also reads a name with
            // slashes as a path through the hierarchy.
            return Engine.mObjects.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array in this stub, unlike Unity, which throws.
            return Engine.mObjects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        // Reaches private methods too, as Unity's SendMessage does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in mComponents.ToArray())
                if (c is MonoBehaviour b) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public Collider collider { get { return GetComponent<Collider>(); } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken, mStarted;

        public void Invoke(string methodName, float time) { Engine.Schedule(this, time, null, () => Engine.Call(this, methodName, null)); }

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> mChildren = new List<Transform>();
        Transform mParent;
        Vector3 mEulerAngles;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                // Reparenting keeps localPosition in this stub, unlike Unity's parent setter,
                // which keeps the world position and changes localPosition to match.
                if ((object)mParent != null) mParent.mChildren.Remove(this);
                mParent = value;
                if ((object)value != null) value.mChildren.Add(this);
            }
        }

        // Read back in [0, 360), as Unity does.
        public Vector3 localEulerAngles
        {
            get { return mEulerAngles; }
            set { mEulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        // Rotation is left out: nothing that the scripts place by position is turned.
        public Vector3 position { get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); } }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 d = point - position, s = lossyScale;
            return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
        }

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }
}
