// Stand-in for Unity's UnityEngine and UnityEngine.UI (the engine can't be had here): the members the game's scripts
// call, doing the real work, and what the example host needs to play the engine's part (the scene, keys, clock).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here, unlike Unity, which also clones the object
            // behind a component passed in. Components are shallow copies, so references to the
            // original's other components still point at the original, whereas Unity remaps them
            // to the copy.
            var clone = (GameObject)(original as GameObject).MemberwiseClone();
            clone.name += "(Clone)";
            clone.components = clone.components.Select(component =>
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                return copy;
            }).ToList();
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            GameObject.scene.Add(clone);
            return clone as T;
        }

        public static void Destroy(Object obj)
        {
            // Removal is immediate here, while Unity destroys the object after the current Update
            // loop.
            GameObject.scene.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        // The objects of the scene being played; prefabs are not in it.
        public static List<GameObject> scene = new List<GameObject>();

        public string tag;

        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
        }

        public Transform transform => (Transform)GetComponent("Transform");

        public Component AddComponent(System.Type type)
        {
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(component => component.GetType().Name == type);
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(obj => obj.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class MonoBehaviour : Component
    {
        // InvokeRepeating calls, run by the host when Time.time reaches their due time.
        public static List<Repeating> repeating = new List<Repeating>();

        public class Repeating
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeating.Add(new Repeating { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public static void print(object message)
        {
            // Writes to standard output, while Unity's print logs to the Console through
            // Debug.Log.
            System.Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static readonly Quaternion identity = new Quaternion { w = 1 };
    }

    public static class Application
    {
        // The scene asked for, which the host loads at the end of the frame.
        public static string levelToLoad;

        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }
    }

    public static class Input
    {
        // Keys the host holds, and those pressed this frame.
        public static HashSet<string> held = new HashSet<string>();
        public static HashSet<string> down = new HashSet<string>();

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }
    }

    public static class Time
    {
        public static float time;
    }

    public static class Random
    {
        public static float Range(float min, float max)
        {
            return min + (float)System.Random.Shared.NextDouble() * (max - min);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
