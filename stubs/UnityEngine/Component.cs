// Stand-in for the Unity engine: the components that the scripts use. Nothing is drawn or heard;
// each keeps the state that the scripts set and read.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        public Collider2D collider2D { get { return owner.collider2D; } }
        public Renderer renderer { get { return owner.renderer; } }
        public AudioSource audio { get { return owner.audio; } }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        /// <summary>
        /// Runs the coroutine at once up to its first yield; the frames run the rest.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Setting position moves only this object; in Unity a child follows its parent's position,
        /// while here only Engine.Move shifts a whole tree.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Transform parent { get; set; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The scene's camera.
        /// </summary>
        public static Camera main
        {
            // Unlike Unity, which returns the first enabled camera tagged MainCamera, this gives
            // the first object holding any Camera, enabled or not, with no tag check.
            get { return Engine.objects.Find(o => o.GetComponent<Camera>() != null)?.GetComponent<Camera>(); }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Empty here, so nothing plays; in Unity this plays the clip once from a temporary source
        /// at that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    public class Renderer : Component
    {
        Material shown;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material material
        {
            get { return shown ?? (shown = new Material()); }
            set { shown = value; }
        }

        /// <summary>
        /// A unit square at the object's position, scaled by localScale.
        /// </summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, new Vector3(transform.localScale.x, transform.localScale.y, 0)); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            offsets[propertyName] = offset;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 offset;
            offsets.TryGetValue(propertyName, out offset);
            return offset;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
