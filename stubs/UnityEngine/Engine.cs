// Stand-in for the Unity engine, not Unity: the host's frame loop with pointer input, triggers,
// invokes, coroutines, delayed destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

    /// <summary>For the host only: runs frames and moves the pointer, as Unity's player loop does.</summary>
    public static class Engine {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(TriggerBox, TriggerBox)> touching = new HashSet<(TriggerBox, TriggerBox)>();
        static TriggerBox pressed;
        static int frame;

        /// <summary>Builds the scene of that name once it has loaded, as Unity reads a scene file.</summary>
        public static Action<string> buildScene;

        class Routine {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float at;
            public int frame;
        }

        public static void Press(Vector3 pixels) {
            Input.mousePosition = pixels;
            Input.down = Input.held = true;
        }

        public static void Move(Vector3 pixels) => Input.mousePosition = pixels;

        public static void Release() {
            Input.up = true;
            Input.held = false;
        }

        /// <summary>An empty scene at time 0: every object goes, those kept on load too.</summary>
        public static void Reset() {
            foreach (GameObject g in objects.ToList()) g.Kill();
            invokes.Clear();
            destroys.Clear();
            routines.Clear();
            touching.Clear();
            pressed = null;
            Time.time = 0;
            Time.timeScale = 1;
            Input.down = Input.up = Input.held = false;
            SceneManager.next = null;
        }

        public static void Frame(float seconds = 1 / 60f) {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            if (Input.down) Send(pressed = Under(Camera.main.ScreenToWorldPoint(Input.mousePosition), false), "OnMouseDown");
            else if (Input.held) Send(pressed, "OnMouseDrag");
            if (Input.up) {
                Send(pressed, "OnMouseUp");
                pressed = null;
            }
            List<MonoBehaviour> live = Active<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started)) {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in live)
                if (b && b.enabled && b.gameObject.activeInHierarchy) b.Send("Update");
            Triggers();
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList()) {
                invokes.Remove(i);
                if (i.owner) i.owner.Send(i.method);
            }
            foreach (Routine r in routines.Where(r => r.at <= Time.time && r.frame < frame).ToList()) Step(r);
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList()) {
                destroys.Remove(d);
                d.target.Kill();
            }
            Input.down = Input.up = false;
            if (SceneManager.next != null) Load();
        }

        internal static List<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToList();

        /// <summary>The nearest box under the point, looking along +z.</summary>
        internal static TriggerBox Under(Vector3 point, bool only3D) =>
            Active<TriggerBox>().Where(b => (b is Collider || !only3D) && b.Holds(point) && b.transform.position.z >= point.z)
                .OrderBy(b => b.transform.position.z).FirstOrDefault();

        internal static void Run(MonoBehaviour owner, IEnumerator steps) {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        internal static void Stop(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static void Step(Routine r) {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext()) {
                routines.Remove(r);
                return;
            }
            r.at = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
        }

        static void Send(Component c, string message, object arg = null) {
            if (c) c.gameObject.SendMessage(message, arg);
        }

        /// <summary>Boxes that overlap, 3D with 3D and 2D with 2D, send Enter, then Stay each frame, then Exit.</summary>
        static void Triggers() {
            List<TriggerBox> boxes = Active<TriggerBox>();
            var now = new HashSet<(TriggerBox, TriggerBox)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].GetType() == boxes[j].GetType() && boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            // Every overlapping pair of the same box kind gets Enter, then Stay, then Exit here,
            // with no Rigidbody or trigger flag needed. Unity sends trigger messages only when one
            // collider is a trigger and one has a Rigidbody.
            foreach (var pair in now) Trigger(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p))) Trigger(pair, "OnTriggerExit");
            touching = now;
        }

        static void Trigger((TriggerBox a, TriggerBox b) pair, string message) {
            if (pair.a is Collider2D) message += "2D";
            Send(pair.a, message, pair.b);
            Send(pair.b, message, pair.a);
        }

        /// <summary>Every root object not kept on load goes, then the host builds the new scene.</summary>
        static void Load() {
            foreach (GameObject g in objects.Where(g => g.transform.parent is null && !g.kept).ToList()) g.Kill();
            SceneManager.active = SceneManager.next;
            SceneManager.next = null;
            buildScene?.Invoke(SceneManager.active);
        }
    }

    public static class Time {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Input {
        public static Vector3 mousePosition;
        internal static bool held, down, up;
        /// <summary>
        /// In this stub any button but 0 reads as never pressed, while Unity reports the right and
        /// middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public static class Screen {
        /// <summary>
        /// These are fixed 800 by 600 fields that anyone can set, while Unity's Screen.width and
        /// height are read-only and give the real display size.
        /// </summary>
        public static int width = 800, height = 600;
    }

    /// <summary>Orthographic: pixels map to world units by one fixed scale about the screen's centre.</summary>
    public class Camera : Behaviour {
        public float orthographicSize = 5;
        /// <summary>
        /// This stub gives the first camera on an active object, whatever its tag or enabled flag.
        /// Unity's gives the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Active<Camera>().FirstOrDefault();
        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3((p.x - transform.position.x) * PixelsPerUnit + Screen.width / 2f, (p.y - transform.position.y) * PixelsPerUnit + Screen.height / 2f, p.z - transform.position.z);

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), Vector3.forward);
    }

    /// <summary>The stand-in's common part of Collider and Collider2D: a box of this size about the position, in x and y.</summary>
    public abstract class TriggerBox : Component {
        public Vector2 size = new Vector2(1, 1);
        internal bool Holds(Vector3 p) => Math.Abs(p.x - transform.position.x) * 2 <= size.x && Math.Abs(p.y - transform.position.y) * 2 <= size.y;

        internal bool Overlaps(TriggerBox o) =>
            Math.Abs(o.transform.position.x - transform.position.x) * 2 < size.x + o.size.x &&
            Math.Abs(o.transform.position.y - transform.position.y) * 2 < size.y + o.size.y;
    }

    public class Collider : TriggerBox { }
    public class Collider2D : TriggerBox { }

    public struct Ray {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit {
        public Collider collider;
    }

    public static class Physics {
        /// <summary>Hits the nearest active 3D collider in front of the ray whose box holds its x and y.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
            // The ray's direction is ignored here: this stub takes the nearest 3D box that holds
            // the origin's x and y, and it measures distance along z only. Unity casts along the
            // direction against each collider's shape.
            hit = new RaycastHit { collider = Engine.Under(ray.origin, true) as Collider };
            return hit.collider && hit.collider.transform.position.z - ray.origin.z <= maxDistance;
        }
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    /// <summary>A load happens at the end of the frame.</summary>
    public static class SceneManager {
        internal static string active = "", next;
        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => next = sceneName;
    }
}
