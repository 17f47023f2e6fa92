// Stand-in for the Unity engine: components and Vector3, written from what src/ calls. Nothing is
// drawn, no sound is played and no physics runs here: these hold the values that src/ sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Position only: no rotation or scale. A child keeps its offset from its parent.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPosition;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount => children.Count;

        public void Translate(float x, float y, float z)
        {
            localPosition += new Vector3(x, y, z);
        }

        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            position = world;
        }
    }

    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void Play()
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Host.played.Add(clip);
        }
    }

    public class Animator : Behaviour
    {
    }

    /// <summary>
    /// Nothing falls by itself here: gravityScale is only held.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1f;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    /// <summary>
    /// Screen and world units are one here.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.scene
            .Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>())
            .FirstOrDefault(camera => camera != null && camera.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
