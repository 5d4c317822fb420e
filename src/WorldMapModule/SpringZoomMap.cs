/*
 * Animates a map object's local scale toward a uniform zoom each frame using NGUI's spring
 * interpolation, and keeps an optional scroll view inside its bounds. Begin reuses or adds the
 * component on the target, resets its timer and settings, clears onFinished and enables it.
 * Because of this, callers must assign onFinished after Begin returns.
 */
using SolleTo.Infrastructure;
using UnityEngine;

namespace WorldMapModule
{
    public class SpringZoomMap : MonoBehaviour
    {
        static public SpringZoomMap current;
        public Vector3 targetZoom = Vector3.one;
        public GameObject target;
        public float strength = 10f;
        public float timeLeft;
        public float timeForMove = 1f;
        public System.Action onFinished;
        public UIScrollViewExtended sv;

        void Update()
        {
            AdvanceTowardsPosition();
            // The timer advances after the step, so each timeout check sees the previous frame's
            // total.
            timeLeft += UnityEvent.deltaTime;
        }

        protected virtual void AdvanceTowardsPosition()
        {
            float delta = RealTime.deltaTime;
            bool trigger = false;
            var position = NGUIMath.SpringLerp(target.transform.localScale, targetZoom, strength, delta);

            // The scale snaps to the target when it is within 0.1 units (squared distance 0.01) or
            // once more than timeForMove seconds have accumulated. Disabling the component stops
            // further Update calls.
            if ((position - targetZoom).sqrMagnitude < 0.01f ||
                timeLeft > timeForMove)
            {
                position = targetZoom;
                enabled = false;
                trigger = true;
            }

            target.transform.localScale = position;

            if (sv != null)
            {
                sv.RestrictWithinBounds(true, true, true);
            }


            if (trigger && onFinished != null)
            {
                // current exposes this instance to the callback only while it runs.
                current = this;
                onFinished();
                current = null;
            }
        }

        static public SpringZoomMap Begin(UIScrollViewExtended sv, GameObject target, float zoom, float strength, float time)
        {
            SpringZoomMap sp = target.GetComponent<SpringZoomMap>();
            if (sp == null) sp = target.AddComponent<SpringZoomMap>();
            sp.target = target;
            sp.sv = sv;
            // Z stays 1, so only X and Y are zoomed.
            sp.targetZoom = new Vector3(zoom, zoom, 1f);
            sp.timeLeft = 0f;
            sp.strength = strength;
            sp.timeForMove = time;
            sp.onFinished = null;
            sp.enabled = true;
            return sp;
        }
    }
}
