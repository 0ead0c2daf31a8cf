// A plain stand-in for the Unity engine (namespace UnityEngine), not a rebuild of it: only what src/ and the example call.
namespace UnityEngine {
    public class GameObject {
        // The objects of the level that is loaded; a level load empties it.
        public static System.Collections.Generic.List<GameObject> scene = new System.Collections.Generic.List<GameObject>();
        public string name;
        public Transform transform = new Transform();
        /// <summary>
        /// Every object here gets an enabled Renderer, unlike Unity, where a new GameObject has no
        /// renderer.
        /// </summary>
        public Renderer renderer = new Renderer();
        public GameObject(string name) {
            this.name = name;
            scene.Add(this);
        }
        public static GameObject Find(string name) {
            return scene.Find(gameObject => gameObject.name == name);
        }
    }

    public class Transform {
        public Vector3 position;
    }

    public class Renderer {
        public bool enabled = true;
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static float Distance(Vector3 a, Vector3 b) {
            return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public class MonoBehaviour {
    }

    public static class Debug {
        public static void LogError(object message) {
            System.Console.Error.WriteLine(message);
        }
    }

    public static class Application {
        // The level a script asked for; the player loads it after the script returns.
        public static string levelToLoad;
        public static void LoadLevel(string name) {
            levelToLoad = name;
        }
    }
}
