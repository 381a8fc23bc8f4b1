// Stand-in for the Unity engine's objects (Unity is not to be had here, and is not rebuilt): only
// the members that src/ calls, and what the Play host needs to build a scene in code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Takes effect at the end of the frame, with the object's children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// A new object joins the scene that is being loaded.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// A RectTransform takes the place of the plain Transform, where it is, as on a UI object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                if (transform != null)
                {
                    t.position = transform.position;
                    t.parent = transform.parent;
                    components.Remove(transform);
                }
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        internal IEnumerable<Component> Components => components;

        /// <summary>
        /// The first active object of the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Positions are world positions: a child does not move with its parent.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine at once up to its first yield; the engine resumes it in later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
            return new Coroutine(routine);
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            Engine.Stop(coroutine.routine);
        }
    }

    public class Coroutine
    {
        internal readonly IEnumerator routine;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        /// <summary>
        /// Centred on the object, sized by the sprite and the scale, with no depth.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position,
            new Vector3(sprite.width * Math.Abs(transform.localScale.x), sprite.height * Math.Abs(transform.localScale.y), 0));
    }

    /// <summary>
    /// A blank placeholder: a name and a size in world units.
    /// </summary>
    public class Sprite : Object
    {
        internal readonly float width, height;

        public Sprite(string name, float width = 1, float height = 1)
        {
            this.name = name;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// An orthographic camera that shows a 1280 x 720 pixel screen 10 world units high.
    /// </summary>
    public class Camera : Component
    {
        const float screenWidth = 1280, screenHeight = 720, pixelsPerUnit = 72;

        public static Camera main => Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        /// <summary>
        /// Keeps the camera's z.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - screenWidth / 2) / pixelsPerUnit, c.y + (p.y - screenHeight / 2) / pixelsPerUnit, c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * pixelsPerUnit + screenWidth / 2, (p.y - c.y) * pixelsPerUnit + screenHeight / 2, p.z - c.z);
        }
    }

    /// <summary>
    /// There is no audio device: a clip is only its name.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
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

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
