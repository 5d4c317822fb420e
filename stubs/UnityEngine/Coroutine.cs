// Stand-in for UnityEngine's coroutines: Coroutine, the yield instructions, and the scheduler that resumes them from the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner_;
        internal IEnumerator routine_;
        internal readonly Stack<IEnumerator> stack_ = new Stack<IEnumerator>();
        internal object waitFor_;
        internal int waitFrame_;
        internal long waitPhase_;
        internal float waitUntil_;
        internal bool done_;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds_;

        public WaitForSeconds(float seconds)
        {
            seconds_ = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>An operation that a coroutine can wait for; the stand-ins finish theirs at once unless they say otherwise.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => IsDone();

        internal virtual bool IsDone() => true;
    }

    /// <summary>A yield that keeps the coroutine waiting, frame after frame, while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float waitUntil_ = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil_ < 0f)
                {
                    waitUntil_ = Time.realtimeSinceStartup + waitTime;
                }
                bool wait = Time.realtimeSinceStartup < waitUntil_;
                if (!wait)
                {
                    waitUntil_ = -1f;
                }
                return wait;
            }
        }
    }

    /// <summary>Resumes coroutines at the points of the frame their yields name.</summary>
    internal static class CoroutineRunner
    {
        internal enum Phase
        {
            /// <summary>
            /// Each frame passes this phase once, so a WaitForFixedUpdate resumes once per frame
            /// here, whereas Unity resumes it after each fixed timestep, which can come zero or
            /// several times in one frame.
            /// </summary>
            FixedUpdate,
            Update,
            EndOfFrame
        }

        private static readonly List<Coroutine> running_ = new List<Coroutine>();
        private static long phase_;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner_ = owner, routine_ = routine };
            c.stack_.Push(routine);
            running_.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in running_)
            {
                if (c.owner_ == (object)owner && match(c))
                {
                    c.done_ = true;
                }
            }
            running_.RemoveAll(c => c.done_);
        }

        /// <summary>Steps every coroutine whose wait ends at this point of the frame.</summary>
        internal static void Resume(Phase phase)
        {
            phase_++;
            foreach (Coroutine c in running_.ToArray())
            {
                if (!c.done_ && Ready(c, phase))
                {
                    Step(c);
                }
            }
            running_.RemoveAll(c => c.done_);
        }

        internal static void Clear()
        {
            running_.Clear();
            phase_ = 0;
        }

        private static bool Ready(Coroutine c, Phase phase)
        {
            switch (c.waitFor_)
            {
                case WaitForFixedUpdate _:
                    return phase == Phase.FixedUpdate && phase_ > c.waitPhase_;
                case WaitForEndOfFrame _:
                    return phase == Phase.EndOfFrame && phase_ > c.waitPhase_;
                case Coroutine other:
                    return other.done_;
                case AsyncOperation operation:
                    return phase == Phase.Update && operation.isDone;
                case WaitForSeconds _:
                    return phase == Phase.Update && Time.frameCount > c.waitFrame_ && Time.time >= c.waitUntil_;
                default:
                    return phase == Phase.Update && Time.frameCount > c.waitFrame_;
            }
        }

        private static void Step(Coroutine c)
        {
            while (true)
            {
                if (c.stack_.Count == 0 || c.owner_.destroyed_)
                {
                    c.done_ = true;
                    return;
                }
                IEnumerator top = c.stack_.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.done_ = true;
                    return;
                }
                if (c.done_)
                {
                    return;
                }
                if (!moved)
                {
                    c.stack_.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    c.stack_.Push(nested);
                    continue;
                }
                c.waitFor_ = yielded;
                c.waitFrame_ = Time.frameCount;
                c.waitPhase_ = phase_;
                if (yielded is WaitForSeconds seconds)
                {
                    c.waitUntil_ = Time.time + seconds.seconds_;
                }
                return;
            }
        }
    }
}
