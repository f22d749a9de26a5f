// Stand-in for the Unity engine's player loop and build settings, which Unity keeps out of its API:
// the live objects of the scene, and one call a frame that runs the scripts as the engine would.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Each frame here lasts a fixed 1/60 second unless a target frame rate is set, while Unity
    /// measures real elapsed time.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        internal static readonly List<GameObject> destroyed = new();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new();
        internal const float fixedStep = 0.02f;
        internal static List<(string name, Action create)> scenes;
        internal static int active;
        internal static int? next;
        internal static AsyncOperation loading;
        internal static float time;
        static float physicsTime;

        /// <summary>
        /// Clears all state, takes the scenes in build order and loads the first, as the player starts.
        /// </summary>
        public static void Start(List<(string name, Action create)> buildScenes)
        {
            objects.Clear();
            destroyed.Clear();
            invokes.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
            SimpleInput.axes.Clear();
            next = null;
            loading = null;
            time = physicsTime = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            scenes = buildScenes;
            Load(0);
        }

        public static void Frame()
        {
            float frame = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Call("Awake");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            for (physicsTime += frame * Time.timeScale; physicsTime >= fixedStep; physicsTime -= fixedStep)
            {
                Time.deltaTime = fixedStep;
                foreach (MonoBehaviour script in Scripts().Where(s => s.enabled))
                    script.Call("FixedUpdate");
                // Bodies only move by their velocity, with no gravity, drag or collisions, unlike
                // Unity's physics.
                foreach (Rigidbody body in Live().OfType<Rigidbody>())
                    body.position += body.velocity * fixedStep;
            }
            Time.deltaTime = frame * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled))
                script.Call("Update");
            foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(invoke);
                if (objects.Contains(invoke.owner.gameObject))
                    invoke.owner.Call(invoke.method);
            }
            // Each routine advances once per frame whatever it yields, while Unity waits out a
            // yielded WaitForSeconds or other instruction.
            foreach (var routine in routines.ToList())
                if (!objects.Contains(routine.owner.gameObject) || !routine.routine.MoveNext())
                    routines.Remove(routine);
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            EndLoading();
        }

        /// <summary>
        /// An async load rises to 0.9 over three frames, then switches the scene and is done.
        /// </summary>
        static void EndLoading()
        {
            if (loading?.progress >= 0.9f)
            {
                next = loading.scene;
                loading.progress = 1;
                loading.isDone = true;
                loading = null;
            }
            else if (loading != null)
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            if (next is int index)
            {
                next = null;
                Load(index);
            }
        }

        static void Load(int index)
        {
            Action create = scenes[index].create;
            objects.RemoveAll(o => !o.kept);
            active = index;
            create();
        }

        /// <summary>
        /// The components of active objects.
        /// </summary>
        internal static IEnumerable<Component> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components);

        static List<MonoBehaviour> Scripts() => Live().OfType<MonoBehaviour>().ToList();
    }
}
