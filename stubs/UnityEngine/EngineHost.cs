// Stand-in for the Unity player loop: the scene's objects, the frame loop and the input feed, driven by the host program and tests.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Plays Unity's part: keeps the scene, sends MonoBehaviour messages frame by frame and takes the player's input.
    /// Only the host program and tests call the public members.
    /// </summary>
    public static class EngineHost
    {
        /// <summary>GameObjects in the scene, in creation order.</summary>
        internal static readonly List<GameObject> sceneObjects_ = new List<GameObject>();

        /// <summary>MonoBehaviours in the scene, in the order they were added.</summary>
        internal static readonly List<MonoBehaviour> behaviours_ = new List<MonoBehaviour>();

        private static readonly List<(Object obj, float time)> pendingDestroys_ = new List<(Object, float)>();

        /// <summary>The scene's root objects (active or not), in creation order.</summary>
        public static IEnumerable<GameObject> RootObjects
        {
            get { return sceneObjects_.Where(g => !g.destroyed_ && g.transform.parent_ == null).ToArray(); }
        }

        /// <summary>
        /// Runs one frame of deltaTime seconds: advances Time, takes the queued input, then Start for new behaviours,
        /// FixedUpdate, Update, coroutines, LateUpdate, end-of-frame coroutines, and the destroys that are due.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            RunStarts();
            Broadcast("FixedUpdate");
            CoroutineRunner.Resume(CoroutineRunner.Phase.FixedUpdate);
            Broadcast("Update");
            CoroutineRunner.Resume(CoroutineRunner.Phase.Update);
            Broadcast("LateUpdate");
            CoroutineRunner.Resume(CoroutineRunner.Phase.EndOfFrame);
            ProcessDestroys();
        }

        /// <summary>Presses (down = true) or releases a key; the change shows in Input from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down) => Input.Queue(key, down, null);

        /// <summary>Moves the mouse to position (pixels, origin bottom left) with the left button held or not; it also drives touch 0.</summary>
        public static void SetMouse(Vector3 position, bool leftDown) => Input.Queue(KeyCode.Mouse0, leftDown, position);

        /// <summary>Turns the mouse wheel by delta (positive away from the user); Input shows it in the next frame.</summary>
        public static void SetScroll(float delta) => Input.QueueScroll(delta);

        /// <summary>Adds typed text to Input.inputString of the next frame.</summary>
        public static void AddInputString(string text) => Input.QueueString(text);

        /// <summary>The last URL the game gave Application.OpenURL, which opens nothing.</summary>
        public static string OpenedUrl => Application.openedUrl_;

        /// <summary>Sends OnApplicationQuit, then destroys every object of the scene (OnDisable, OnDestroy) and saves PlayerPrefs.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours_.ToArray())
            {
                if (!b.destroyed_ && b.gameObject_.activeInHierarchy)
                {
                    MessageCache.Send(b, "OnApplicationQuit");
                }
            }
            DestroyAll();
            PlayerPrefs.Save();
        }

        /// <summary>Destroys everything and clears the engine's static state (Time, Input, loaded assets, prefs cache), so that a test can boot again.</summary>
        public static void Reset()
        {
            DestroyAll();
            sceneObjects_.Clear();
            behaviours_.Clear();
            pendingDestroys_.Clear();
            CoroutineRunner.Clear();
            Time.Reset();
            Input.Reset();
            Resources.Clear();
            PlayerPrefs.Reset();
            Application.Reset();
        }

        internal static void EnterScene(GameObject root)
        {
            AddTree(root);
            RefreshTree(root);
        }

        internal static void RegisterBehaviour(MonoBehaviour behaviour)
        {
            behaviours_.Add(behaviour);
        }

        /// <summary>Brings a behaviour's messages in line with its state: Awake once active, then OnEnable or OnDisable.</summary>
        internal static void UpdateBehaviour(MonoBehaviour b)
        {
            if (b.destroyed_ || b.gameObject_ == null || !b.gameObject_.inScene_)
            {
                return;
            }
            bool active = b.gameObject_.activeInHierarchy;
            if (active && !b.awoken_)
            {
                b.awoken_ = true;
                MessageCache.Send(b, "Awake");
                if (b.destroyed_)
                {
                    return;
                }
                active = b.gameObject_.activeInHierarchy;
            }
            bool shouldRun = active && b.enabled;
            if (shouldRun && !b.onEnabled_)
            {
                b.onEnabled_ = true;
                MessageCache.Send(b, "OnEnable");
            }
            else if (!shouldRun && b.onEnabled_)
            {
                b.onEnabled_ = false;
                MessageCache.Send(b, "OnDisable");
            }
            if (!active)
            {
                CoroutineRunner.Stop(b, c => true);
            }
        }

        /// <summary>Updates the behaviours of an object and of all its children after an active-state change.</summary>
        internal static void RefreshTree(GameObject root)
        {
            if (!root.inScene_ || root.destroyed_)
            {
                return;
            }
            var tree = new List<GameObject>();
            Collect(root, tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components_.ToArray())
                {
                    if (c is MonoBehaviour b)
                    {
                        UpdateBehaviour(b);
                    }
                }
            }
        }

        internal static int RootIndex(GameObject go)
        {
            int index = 0;
            foreach (GameObject g in sceneObjects_)
            {
                if (g == go)
                {
                    return index;
                }
                if (!g.destroyed_ && g.transform.parent_ == null)
                {
                    index++;
                }
            }
            return -1;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!(obj is null) && !obj.destroyed_)
            {
                pendingDestroys_.Add((obj, Time.time + delay));
            }
        }

        /// <summary>Destroys at once: OnDisable and OnDestroy for the behaviours (children included), then the object reads as null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed_)
            {
                return;
            }
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component component:
                    DestroyComponent(component);
                    break;
                default:
                    obj.destroyed_ = true;
                    break;
            }
        }

        private static void DestroyGameObject(GameObject root)
        {
            var tree = new List<GameObject>();
            Collect(root, tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components_.ToArray())
                {
                    if (c is MonoBehaviour b && b.onEnabled_ && !b.destroyed_)
                    {
                        b.onEnabled_ = false;
                        MessageCache.Send(b, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components_.ToArray())
                {
                    if (c is MonoBehaviour b && b.awoken_ && !b.destroyed_)
                    {
                        MessageCache.Send(b, "OnDestroy");
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components_)
                {
                    c.destroyed_ = true;
                    if (c is MonoBehaviour b)
                    {
                        CoroutineRunner.Stop(b, co => true);
                    }
                }
                go.destroyed_ = true;
            }
            Transform t = root.transform;
            if (t.parent_ != null)
            {
                t.parent_.children_.Remove(t);
                t.parent_ = null;
            }
            sceneObjects_.RemoveAll(g => g.destroyed_);
            behaviours_.RemoveAll(b => b.destroyed_);
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour b)
            {
                if (b.onEnabled_)
                {
                    b.onEnabled_ = false;
                    MessageCache.Send(b, "OnDisable");
                }
                if (b.awoken_)
                {
                    MessageCache.Send(b, "OnDestroy");
                }
                CoroutineRunner.Stop(b, c => true);
                behaviours_.Remove(b);
            }
            component.destroyed_ = true;
            component.gameObject_.components_.Remove(component);
        }

        private static void DestroyAll()
        {
            pendingDestroys_.Clear();
            foreach (GameObject root in RootObjects)
            {
                DestroyNow(root);
            }
        }

        private static void AddTree(GameObject go)
        {
            go.inScene_ = true;
            sceneObjects_.Add(go);
            foreach (Component c in go.components_)
            {
                if (c is MonoBehaviour b)
                {
                    RegisterBehaviour(b);
                }
            }
            foreach (Transform child in go.transform.children_)
            {
                AddTree(child.gameObject_);
            }
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children_)
            {
                Collect(child.gameObject_, tree);
            }
        }

        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour b in behaviours_.ToArray())
                {
                    if (b.started_ || !b.onEnabled_ || b.destroyed_)
                    {
                        continue;
                    }
                    b.started_ = true;
                    any = true;
                    System.Reflection.MethodInfo start = MessageCache.Get(b.GetType(), "Start");
                    if (start != null && MessageCache.Call(b, start, null) is System.Collections.IEnumerator routine && b.gameObject_.activeInHierarchy)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in behaviours_.ToArray())
            {
                if (b.started_ && b.onEnabled_ && !b.destroyed_)
                {
                    MessageCache.Send(b, message);
                }
            }
        }

        private static void ProcessDestroys()
        {
            while (true)
            {
                float now = Time.time;
                List<(Object obj, float time)> due = pendingDestroys_.FindAll(p => p.time <= now);
                if (due.Count == 0)
                {
                    return;
                }
                pendingDestroys_.RemoveAll(p => p.time <= now);
                foreach ((Object obj, float _) in due)
                {
                    DestroyNow(obj);
                }
            }
        }
    }
}
