// Stand-in for the engine's player loop, for the host (example/ and the tests) to drive: frames that
// wake, start and update the behaviours and run their coroutines and invokes in scaled time, scene
// loads, the keys pressed, the trigger messages of the physics, a log of what was said, and a fresh start.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string name;
            public float resumeAt;
            public int frame;
            public bool done;
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeatRate;
        }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<(GameObject trigger, Collider other)> contacts = new List<(GameObject, Collider)>();
        static int frameCount;

        /// <summary>
        /// Every line that Debug.Log, print and the stand-ins said, in order.
        /// </summary>
        public static readonly List<string> log = new List<string>();

        /// <summary>
        /// The build's scenes, in build index order, and the host's builder of a loaded scene.
        /// </summary>
        public static string[] scenes = { };
        public static Action<string> sceneLoaded;
        public static string scene { get; private set; }
        internal static AsyncOperation loading;

        /// <summary>
        /// No objects, no scene, empty PlayerPrefs, time at 0 and scale 1; ads and billing as at install.
        /// </summary>
        public static void Reset()
        {
            End();
            log.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            frameCount = 0;
            scenes = new string[0];
            sceneLoaded = null;
            scene = null;
            ConsoliGSSUtills.adsRemoved = false;
            ConsoliAds.onRewardedVideoAdShownEvent = null;
            GSSInAppPurchases.pays = false;
        }

        static void End()
        {
            behaviours.Clear();
            routines.Clear();
            invocations.Clear();
            contacts.Clear();
            loading = null;
        }

        /// <summary>
        /// A new object with a behaviour whose unset fields are wired, as Wire does.
        /// </summary>
        public static T Add<T>(string name = null) where T : MonoBehaviour => Wire(new GameObject(name ?? typeof(T).Name).AddComponent<T>());

        /// <summary>
        /// Gives each unset public GameObject field, and each unset field of an engine or package
        /// component, a blank object of its own, as a loaded scene would.
        /// </summary>
        public static T Wire<T>(T behaviour) where T : MonoBehaviour
        {
            foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                if (field.GetValue(behaviour) != null)
                {
                    continue;
                }
                if (type == typeof(GameObject))
                {
                    field.SetValue(behaviour, new GameObject(field.Name));
                }
                else if (type.IsSubclassOf(typeof(Component)) && type.Assembly == typeof(Engine).Assembly)
                {
                    GameObject blank = new GameObject(field.Name);
                    field.SetValue(behaviour, type == typeof(Transform) ? blank.transform : blank.AddComponent(type));
                }
            }
            return behaviour;
        }

        /// <summary>
        /// The first live behaviour of that type, as the engine's FindObjectOfType.
        /// </summary>
        public static T Find<T>() where T : MonoBehaviour => behaviours.OfType<T>().FirstOrDefault();

        public static void Press(KeyCode key) => Input.pressed.Add(key);

        /// <summary>
        /// The physics' messages: the other collider enters the trigger, stays in it each frame, and
        /// leaves. None reaches a trigger whose collider is disabled or whose object is inactive.
        /// </summary>
        public static void Enter(GameObject trigger, Collider other)
        {
            contacts.Add((trigger, other));
            Touch(trigger, "OnTriggerEnter", other);
        }

        public static void Exit(GameObject trigger, Collider other)
        {
            contacts.Remove((trigger, other));
            Touch(trigger, "OnTriggerExit", other);
        }

        static void Touch(GameObject trigger, string message, Collider other)
        {
            Collider own = trigger.GetComponent<Collider>();
            if (trigger.activeInHierarchy && (own == null || own.enabled))
            {
                trigger.SendMessage(message, other);
            }
        }

        /// <summary>
        /// Frames of a sixtieth of a second for that many real seconds.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds * 60); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: a pending scene load, Awake then Start of the new behaviours, the trigger stays,
        /// Update and OnGUI, then the coroutines and invokes whose scaled time has come.
        /// </summary>
        public static void Frame(float seconds = 1 / 60f)
        {
            if (loading != null && loading.allowSceneActivation)
            {
                string next = loading.scene;
                End();
                scene = next;
                Debug.Log("Scene loaded: " + next);
                sceneLoaded?.Invoke(next);
            }
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Live(b => b.awoken && !b.started && b.enabled))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach ((GameObject trigger, Collider other) in contacts.ToArray())
            {
                Touch(trigger, "OnTriggerStay", other);
            }
            foreach (string method in new[] { "Update", "OnGUI" })
            {
                foreach (MonoBehaviour behaviour in Live(b => b.started && b.enabled))
                {
                    Call(behaviour, method);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.done && frameCount > routine.frame && Time.time >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            routines.RemoveAll(routine => routine.done);
            foreach (Invocation invocation in invocations.ToArray())
            {
                if (Time.time >= invocation.at)
                {
                    invocation.at += invocation.repeatRate;
                    if (invocation.repeatRate == 0)
                    {
                        invocations.Remove(invocation);
                    }
                    Call(invocation.owner, invocation.method);
                }
            }
            Input.pressed.Clear();
        }

        static MonoBehaviour[] Live(Func<MonoBehaviour, bool> state) => behaviours.Where(b => b.gameObject.activeInHierarchy && state(b)).ToArray();

        internal static void Register(MonoBehaviour behaviour)
        {
            behaviour.awoken = behaviour.started = false;
            behaviours.Add(behaviour);
        }

        /// <summary>
        /// Calls the method of that name, private ones too; an exception in it is logged, and the
        /// engine goes on.
        /// </summary>
        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            object result = null;
            Catch(() => result = info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null));
            return result;
        }

        /// <summary>
        /// Logs an exception of a script's code with its type and message, as the engine does.
        /// </summary>
        static void Catch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Debug.Log(exception.GetType().Name + ": " + exception.Message);
            }
        }

        /// <summary>
        /// Runs the coroutine to its first yield at once, as the engine does.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Routine started = new Routine { owner = owner, routine = routine, name = name };
            routines.Add(started);
            Step(started);
        }

        /// <summary>
        /// Runs the coroutine to its next yield; one that throws ends there.
        /// </summary>
        static void Step(Routine routine)
        {
            bool yielded = false;
            Catch(() => yielded = routine.routine.MoveNext());
            if (!yielded)
            {
                routine.done = true;
                return;
            }
            routine.frame = frameCount;
            routine.resumeAt = routine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name, IEnumerator routine)
        {
            foreach (Routine running in routines)
            {
                if (running.owner == owner && (name == null || running.name == name) && (routine == null || running.routine == routine))
                {
                    running.done = true;
                }
            }
        }

        internal static void EndInactiveCoroutines()
        {
            foreach (Routine running in routines)
            {
                running.done |= !running.owner.gameObject.activeInHierarchy;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeatRate = repeatRate });
        }
    }
}
