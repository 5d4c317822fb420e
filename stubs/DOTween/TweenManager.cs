// Stand-in for DOTween's tween manager: keeps the playing tweens and advances them each frame from a hidden MonoBehaviour.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens_ = new List<Tween>();
        private static DOTweenDriver driver_;

        internal static T Add<T>(T tween) where T : Tween
        {
            EnsureDriver();
            tweens_.Add(tween);
            return tween;
        }

        /// <summary>Creates the driver object on first use, and again if a scene reset destroyed it.</summary>
        internal static void EnsureDriver()
        {
            if (driver_)
            {
                return;
            }
            var go = new GameObject("[DOTween]");
            Object.DontDestroyOnLoad(go);
            driver_ = go.AddComponent<DOTweenDriver>();
        }

        /// <summary>
        /// One frame: tweens inside a sequence are left to it, killed ones and those whose target is destroyed
        /// are dropped, playing ones move on by Time.deltaTime (the delay counts down first).
        /// </summary>
        internal static void Update(float deltaTime)
        {
            Tween[] snapshot = tweens_.ToArray();
            foreach (Tween tween in snapshot)
            {
                if (tween.parent != null || tween.isKilled)
                {
                    continue;
                }
                if (tween.TargetDestroyed)
                {
                    tween.MarkKilled();
                    continue;
                }
                if (tween.isPlaying)
                {
                    tween.Goto(tween.elapsed + deltaTime);
                }
            }
            tweens_.RemoveAll(t => t.parent != null || t.isKilled);
        }

        /// <summary>The driver went with its scene: every tween it drove is killed.</summary>
        internal static void DriverDestroyed(DOTweenDriver driver)
        {
            if (!ReferenceEquals(driver, driver_))
            {
                return;
            }
            driver_ = null;
            foreach (Tween tween in tweens_)
            {
                tween.MarkKilled();
            }
            tweens_.Clear();
        }
    }

    /// <summary>The hidden object that feeds the frames to the tweens.</summary>
    internal sealed class DOTweenDriver : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.Update(Time.deltaTime);
        }

        private void OnDestroy()
        {
            TweenManager.DriverDestroyed(this);
        }
    }
}
