// Stand-in for the Unity engine loop (not Unity's code): it keeps the scene's objects, calls the
// scripts' messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy,
// OnTriggerEnter), runs coroutines, plain physics and delayed destroys, and loads scenes through
// the host. The host (the example) builds the scenes and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(GameObject go, double due)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool inFrame, building;
        static Action pendingLoad;

        /// <summary>The host builds scene N with new GameObjects when the game loads it.</summary>
        public static Action<int> sceneBuilder;

        /// <summary>Scene names by build index, for loads by name.</summary>
        public static string[] sceneNames = new string[0];

        /// <summary>Set by Application.Quit; the host ends the program.</summary>
        public static bool quitRequested;

        /// <summary>An asset kept out of the scene: never found or updated, only copied by Instantiate.</summary>
        public static GameObject Prefab(string name, params Type[] components) => new GameObject(name, components) { isPrefab = true };

        /// <summary>Every PlayerPrefs key with its value.</summary>
        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.store;

        /// <summary>Active objects of the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> ActiveObjects() => objects.ToArray().Where(o => o.inScene && o.activeInHierarchy);

        /// <summary>Every object of the scene, active or not.</summary>
        public static IEnumerable<GameObject> SceneObjects() => objects.ToArray().Where(o => o.inScene);

        /// <summary>Forgets every object, setting, key and clock, as a fresh start of the program.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            PlayerPrefs.store.Clear();
            Time.Reset();
            Input.Reset();
            Screen.width = 1920;
            Screen.height = 1080;
            AudioListener.volume = 1f;
            Advertisements.Advertisement.readyResult = null;
            NetworkServer.Reset();
            inFrame = building = quitRequested = false;
            pendingLoad = null;
        }

        /// <summary>One frame of the given length: physics, coroutines, Update, LateUpdate, destroys, SyncVar hooks.</summary>
        public static void Frame(float seconds)
        {
            inFrame = true;
            float dt = seconds * Time.timeScale;
            Time.Advance(dt);
            RunStarts();
            if (dt > 0)
            {
                Broadcast("FixedUpdate");
                StepPhysics(dt);
            }
            StepCoroutines();
            RunStarts();
            Broadcast("Update");
            Broadcast("LateUpdate");
            Input.EndFrame();
            foreach (var d in destroys.ToArray())
            {
                if (Time.now < d.due - 1e-5) continue;
                destroys.Remove(d);
                DestroyNow(new[] { d.go });
            }
            NetworkServer.CheckSyncVars();
            inFrame = false;
            Action load = pendingLoad;
            pendingLoad = null;
            load?.Invoke();
        }

        /// <summary>Runs frames of 1/60 s for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60); i < n && !quitRequested; i++) Frame(1f / 60);
        }

        /// <summary>Unloads the scene (but what is kept across loads), has the host build scene index, then wakes it.</summary>
        internal static void LoadScene(int index, Action then = null)
        {
            if (inFrame)
            {
                pendingLoad = () => LoadScene(index, then);
                return;
            }
            // A few rounds, so that what scripts make while they are destroyed (explosions) goes too.
            for (int round = 0; round < 3; round++)
            {
                GameObject[] doomed = objects.Where(o => o.transform.parent == null && !o.isPrefab && !o.keepOnLoad).ToArray();
                if (doomed.Length == 0) break;
                DestroyNow(doomed);
            }
            Time.sinceLoad = 0;
            building = true;
            try
            {
                sceneBuilder?.Invoke(index);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject o in objects.ToArray()) if (o.inScene && o.activeInHierarchy) Activate(o);
            then?.Invoke();
        }

        internal static void ComponentAdded(Component c)
        {
            if (!building && c is MonoBehaviour mb && c.gameObject.inScene && c.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.live && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Send(mb, "OnEnable");
            }
        }

        static void Activate(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Awaken(mb);
        }

        static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.live) continue;
                mb.live = false;
                Send(mb, "OnDisable");
            }
            coroutines.RemoveAll(c => c.owner.gameObject == go);
        }

        static List<GameObject> Subtree(GameObject go)
        {
            var all = new List<GameObject> { go };
            for (int i = 0; i < all.Count; i++) foreach (Transform child in all[i].transform) all.Add(child.gameObject);
            return all;
        }

        /// <summary>Applies a change of active state or parent, then wakes or sends to sleep what it turned on or off.</summary>
        internal static void ChangeActivation(GameObject go, Action change)
        {
            var wasLive = Subtree(go).Where(o => o.inScene && o.activeInHierarchy).ToHashSet();
            change();
            if (building) return;
            foreach (GameObject o in Subtree(go))
            {
                bool live = o.inScene && o.activeInHierarchy;
                if (live && !wasLive.Contains(o)) Activate(o);
                else if (!live && wasLive.Contains(o)) Deactivate(o);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.awoken || !mb.gameObject.inScene || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled && !mb.live)
            {
                mb.live = true;
                Send(mb, "OnEnable");
            }
            else if (!mb.enabled && mb.live)
            {
                mb.live = false;
                Send(mb, "OnDisable");
            }
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.live || mb.started || mb.destroyed) continue;
                mb.started = true;
                Send(mb, "Start");
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.live && mb.started && !mb.destroyed) Send(mb, message);
            }
        }

        /// <summary>Calls a script's message by name, of any access, as Unity does; a throw is printed and play goes on.</summary>
        static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            Type type = mb.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, type.Name + "." + message);
            }
        }

        internal static void Report(Exception e, string where) =>
            Console.WriteLine($"{e.GetType().Name}: {e.Message} ({where})");

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.inScene || !owner.gameObject.activeInHierarchy)
            {
                Console.WriteLine($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            if (Advance(co)) coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner) => coroutines.RemoveAll(co => co.owner == owner);

        /// <summary>Runs a coroutine to its next yield; false once it has finished.</summary>
        static bool Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e, co.owner.GetType().Name + " coroutine");
                return false;
            }
            co.resumeAt = co.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : -1;
            co.frame = Time.frameCount;
            return true;
        }

        static void StepCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!coroutines.Contains(co) || co.frame == Time.frameCount) continue;
                if (co.resumeAt >= 0 && Time.now < co.resumeAt - 1e-5) continue;
                if (!Advance(co)) coroutines.Remove(co);
            }
        }

        internal static void ScheduleDestroy(GameObject go, float delay) => destroys.Add((go, Time.now + delay));

        /// <summary>OnDisable then OnDestroy for every script of the trees, then they leave the scene.</summary>
        static void DestroyNow(GameObject[] roots)
        {
            List<GameObject> all = roots.Where(r => !r.destroyed).SelectMany(Subtree).ToList();
            foreach (GameObject o in all) Deactivate(o);
            foreach (GameObject o in all)
            {
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray()) if (mb.awoken) Send(mb, "OnDestroy");
            }
            foreach (GameObject o in all)
            {
                if (o.transform.parent != null && !all.Contains(o.transform.parent.gameObject)) o.transform.parent.children.Remove(o.transform);
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
                objects.Remove(o);
                behaviours.RemoveAll(mb => mb.gameObject == o);
                coroutines.RemoveAll(c => c.owner.gameObject == o);
            }
        }

        /// <summary>Copies an object with its children and components; references inside the copy point at the copies.</summary>
        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CopyTree(original, null, map, pairs);
            copy.name = original.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            if (!building) foreach (GameObject o in Subtree(copy)) if (o.inScene && o.activeInHierarchy) Activate(o);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            map[source.transform] = copy.transform;
            Transform t = copy.transform, s = source.transform;
            t.localPositionValue = s.localPositionValue;
            t.localRotationValue = s.localRotationValue;
            t.localScaleValue = s.localScaleValue;
            if (parent != null) t.SetParent(parent, false);
            foreach (Component c in source.components.ToArray())
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in s) CopyTree(child.gameObject, t, map, pairs);
            return copy;
        }

        /// <summary>
        /// The fields Unity serializes: public ones and [SerializeField] ones of the game's scripts, all
        /// but [NonSerialized] ones of the engine's components. Other fields keep their initial values.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) != 0) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object copied)) value = copied;
                    else if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++) if (copy[i] != null && map.TryGetValue(copy[i], out Object c)) copy[i] = c;
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
            }
        }

        /// <summary>Moves bodies by their velocity (forces and drag applied first), then sends OnTriggerEnter for boxes that start to overlap, where at least one has a Rigidbody.</summary>
        static void StepPhysics(float dt)
        {
            GameObject[] live = ActiveObjects().ToArray();
            foreach (Rigidbody body in live.SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
            {
                if (body.isKinematic) continue;
                Vector3 force = body.force;
                ConstantForce push = body.GetComponent<ConstantForce>();
                if (push != null && push.enabled) force += body.transform.rotation * push.relativeForce;
                body.velocity = (body.velocity + force * dt) * Mathf.Clamp01(1 - body.drag * dt);
                body.transform.position += body.velocity * dt;
                body.force = Vector3.zero;
            }
            Collider[] colliders = live.SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToArray<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Neither with a Rigidbody, or both on one: no trigger.
                    if (a.attachedRigidbody == b.attachedRigidbody || !Overlap((BoxCollider)a, (BoxCollider)b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching = now;
            foreach (var (a, b) in entered)
            {
                Deliver(a, b);
                Deliver(b, a);
            }
        }

        /// <summary>Boxes turned by their z rotation: apart when the gap shows on z or on an axis of either box.</summary>
        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 d = b.transform.position - a.transform.position, ha = Half(a), hb = Half(b);
            if (Math.Abs(d.z) >= ha.z + hb.z) return false;
            Vector3[] axes = { a.transform.right, a.transform.up, b.transform.right, b.transform.up };
            foreach (Vector3 n in axes)
            {
                if (Math.Abs(Dot(d, n)) >= ha.x * Math.Abs(Dot(axes[0], n)) + ha.y * Math.Abs(Dot(axes[1], n))
                    + hb.x * Math.Abs(Dot(axes[2], n)) + hb.y * Math.Abs(Dot(axes[3], n))) return false;
            }
            return true;
        }

        static Vector3 Half(BoxCollider box)
        {
            Vector3 s = box.transform.lossyScale;
            return new Vector3(Math.Abs(box.size.x * s.x), Math.Abs(box.size.y * s.y), Math.Abs(box.size.z * s.z)) / 2;
        }

        static float Dot(Vector3 u, Vector3 v) => u.x * v.x + u.y * v.y;

        /// <summary>To the collider's object, and to its Rigidbody's object where that is a parent.</summary>
        static void Deliver(Collider self, Collider other)
        {
            if (!self || !self.gameObject.activeInHierarchy) return;
            SendAll(self.gameObject, other);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy) SendAll(body.gameObject, other);
        }

        static void SendAll(GameObject go, Collider other)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) if (mb.awoken) Send(mb, "OnTriggerEnter", other);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
