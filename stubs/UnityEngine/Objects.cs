// A plain stand-in for the Unity engine: game objects, their components and the scene.
// A GameObject made with new is not placed in the scene, like a prefab asset; Instantiate places its clone there.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        static readonly List<GameObject> scene = new List<GameObject>();

        // Nothing here rotates, so the rotation is not kept.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the name, tag and position are copied here; Unity's Instantiate also clones the
            // original's components.
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            scene.Add(clone);
            return clone;
        }

        /// <summary>
        /// Removal is immediate here; Unity destroys objects only after the current frame's update.
        /// </summary>
        public static void Destroy(Object obj) => scene.Remove(obj as GameObject);

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name, private ones too, on each component that has one, as Unity does with Awake and Update.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;

        // Nothing here rotates, so an object's right is the world's x axis.
        public Vector3 right => new Vector3(1, 0, 0);
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
        }

        // There is no renderer here, so there are no normals to keep.
        public void RecalculateNormals()
        {
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
    }

    public class Camera : Component
    {
        public static Camera main { get; set; }

        public float fieldOfView = 60f;
    }
}
