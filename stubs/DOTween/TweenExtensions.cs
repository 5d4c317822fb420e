// Stand-in for DOTween's TweenExtensions: control of a running tween (kill, play, pause, restart, rewind) and its queries.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with complete it first jumps to the end and fires OnComplete. Nested tweens are left to their sequence.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.isKilled || t.parent != null)
            {
                return;
            }
            if (complete)
            {
                t.CompleteNow();
            }
            t.MarkKilled();
        }

        /// <summary>Plays on from where the tween is; a completed tween stays complete until rewound or restarted.</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && !t.isKilled && !t.isComplete && t.parent == null)
            {
                t.isPlaying = true;
            }
            return t;
        }

        public static void PlayForward(this Tween t) => t.Play();

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.parent == null)
            {
                t.isPlaying = false;
            }
            return t;
        }

        /// <summary>Back to the start values, delay included, and plays.</summary>
        public static void Restart(this Tween t)
        {
            if (t == null || t.isKilled || t.parent != null)
            {
                return;
            }
            t.RewindTo0();
            t.isPlaying = true;
        }

        /// <summary>Back to the start values and paused.</summary>
        public static void Rewind(this Tween t)
        {
            if (t == null || t.isKilled || t.parent != null)
            {
                return;
            }
            t.RewindTo0();
            t.isPlaying = false;
        }

        public static bool IsPlaying(this Tween t) => !t.isKilled && t.isPlaying;

        /// <summary>One loop's length, or all loops' (infinity for endless ones); the delay is not counted.</summary>
        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (!includeLoops)
            {
                return t.duration;
            }
            return t.loops < 0 ? float.PositiveInfinity : t.duration * System.Math.Max(t.loops, 1);
        }
    }
}
