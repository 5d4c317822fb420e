// Stand-in for DOTween's ShortcutExtensions: tweens of a Transform's position, rotation and scale, killed with the transform.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Shortcut(target, DOTween.To(() => target.position, v => target.position = v, endValue, duration), snapping);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut(target, DOTween.To(() => target.position.x, x =>
            {
                Vector3 p = target.position;
                p.x = x;
                target.position = p;
            }, endValue, duration), snapping);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut(target, DOTween.To(() => target.position.y, y =>
            {
                Vector3 p = target.position;
                p.y = y;
                target.position = p;
            }, endValue, duration), snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut(target, DOTween.To(() => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                p.x = x;
                target.localPosition = p;
            }, endValue, duration), snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Shortcut(target, DOTween.To(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration), snapping);
        }

        /// <summary>Turns to the rotation given as Euler angles, the short way round.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            // There is no RotateMode argument here, unlike DOTween's DORotate, so the short-way
            // Fast mode is the only one available.
            return TweenManager.Add(new RotationTweener(target, false, endValue, duration));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return TweenManager.Add(new RotationTweener(target, true, endValue, duration));
        }

        /// <summary>
        /// Unlike the move shortcuts, this passes no snapping setting, so the scale is never
        /// snapped to whole numbers.
        /// </summary>
        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Shortcut(target, DOTween.To(() => target.localScale.y, y =>
            {
                Vector3 s = target.localScale;
                s.y = y;
                target.localScale = s;
            }, endValue, duration), false);
        }

        private static Tweener Shortcut(Transform target, Tweener tween, bool snapping)
        {
            tween.target = target;
            tween.snapping = snapping;
            return tween;
        }
    }
}
