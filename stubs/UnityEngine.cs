// Stand-in for the Unity engine API (objects, components and assets) that src/ calls; Unity is not
// rebuilt. StandIn.Engine keeps the objects and calls the scripts as Unity's player loop would.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Destroys a GameObject at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroys.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).Kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool Kept;
        internal bool Destroyed;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>Adds a component; a behaviour wakes at once while the object is active.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.Behaviours.Add(behaviour);
                if (activeSelf) behaviour.Wake();
            }
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                foreach (var behaviour in Components.OfType<MonoBehaviour>()) behaviour.Wake();
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Calls the named method, of any access, on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        internal void Wake()
        {
            if (Awoken) return;
            Awoken = true;
            Engine.Call(this, "Awake");
        }

        /// <summary>Runs the routine at once up to its first yield; the player loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }

        public Quaternion rotation
        {
            get => new Quaternion { Euler = eulerAngles };
            set => eulerAngles = value.Euler;
        }

        /// <summary>Moves in world space; the stand-in does not turn the step by the rotation.</summary>
        public void Translate(Vector3 translation) => position += translation;

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    /// <summary>A body of mass 1; the player loop applies its forces and velocity each step.</summary>
    public class Rigidbody : Component
    {
        internal Vector3 Force;

        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void AddForce(Vector3 force) => Force += force;

        public void MovePosition(Vector3 position) => this.position = position;

        internal void Simulate(float deltaTime)
        {
            if (!isKinematic)
            {
                velocity += Force * deltaTime;
                position += velocity * deltaTime;
            }
            Force = Vector3.zero;
        }
    }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class Material : Object { }

    public class Texture2D : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>No sound device is rebuilt: a source keeps its settings and plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip) { }
    }
}
