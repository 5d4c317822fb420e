/*
 * Draws on-screen arrows that point toward where damage came from. AddDamage takes an indicator
 * from a pool and sets its world source point. It then restarts that indicator's DOTween sequence.
 * The sequence shows the sprite, waits, fades it out and hides it. On every tween update the arrow
 * is turned from the latest origin that SetOrigin stored, so the controller must call SetOrigin
 * each frame. The timing and look properties start with defaults here and are replaced by the
 * module controller from content settings.
 */
using System;
using HudSystem;
using SolleTo.Utils;
using SolleTo.Utils.Unity;
using DG.Tweening;
using UnityEngine;

namespace DamageIndicatorModule
{
    public class DamageIndicatorHud : HeadUpDisplay
    {
        /// <summary>
        /// DelayDuration and FadeDuration are read only when an instance's sequence is first built.
        /// Changing them later does not affect indicators already created.
        /// </summary>
        public float DelayDuration { get; set; }
        public float FadeDuration { get; set; }
        public float Scale { get; set; }
        /// <summary>
        /// Alpha is read each time a sequence restarts, so changes apply to the next hit.
        /// </summary>
        public float Alpha { get; set; }
        public float MinVisibleDistance { get; set; }
        public bool EnableInvisibleByDistance { get; set; }

        private readonly ObjectPool<DamageIndicatorInstance> pool_;
        private readonly GameObject root_;
        private Vector3 playerOrigin_;
        private Vector3 viewOriginPosition_;
        private Vector3 viewOriginRotation_;

        public DamageIndicatorHud()
        {
            // The pool begins capped at 10 instances; SetMaxAmount later replaces this cap with
            // the content value.
            pool_ = new ObjectPool<DamageIndicatorInstance>(null);
            pool_.SetMaxAmount(10);
            prefabsManager.Load("DamageIndicatorPrefabsHolder");

            root_ = new GameObject("DamageIndicatorHud");

            root_.transform.SetParent(nguiManager.SafeArea.transform, false);

            hudStateSwitcher.Register(0, root_);

            DelayDuration = 1.0f;
            FadeDuration = 1.0f;
            Scale = 1.0f;
            Alpha = 1.0f;
            MinVisibleDistance = 2f;
        }

        public override void Dispose()
        {
            pool_.Dispose();
            UnityEngine.Object.Destroy(root_);
            base.Dispose();
        }

        /// <summary>
        /// Hides the whole indicator layer; individual instances keep their own active state.
        /// </summary>
        public override void Resubscribe()
        {
            root_.SetActive(false);
        }

        public void SetMaxAmount(int amount)
        {
            pool_.SetMaxAmount(amount);
        }

        public void AddDamage(Vector3 sourcePoint)
        {
            DamageIndicatorInstance instance = pool_.Get();

            // The prefab is created lazily, once per pooled instance, and reused on later hits.
            if (instance.hierarchy == null)
            {
                instance.hierarchy =
                    prefabsManager
                       .InstantiateNGUIIn<DamageIndicatorHierarchy>("UIDamageIndicator", root_);
            }

            instance.sourcePoint = sourcePoint;
            instance.hierarchy.gameObject.SetActive(true);
            // Scale is reapplied on every hit, so a changed Scale takes effect on reused instances
            // too.
            instance.hierarchy.transform.localScale = Vector3.one * Scale;

            // The sequence is built once per instance and replayed with Restart, which works
            // because auto-kill is off.
            if (instance.tween == null)
            {
                instance.tween = CreateSequence(instance);
            }

            instance.tween.Restart();
            instance.hierarchy.gameObject.SetActive(true);

            pool_.MarkFree(instance);
        }

        public void SetOrigin(Vector3 playerPosition, Vector3 viewPosition, Vector3 viewRotation)
        {
            playerOrigin_ = playerPosition;
            viewOriginPosition_ = viewPosition ;
            viewOriginRotation_ = viewRotation;
        }

        /// <summary>
        /// Builds a paused sequence. At time 0 the alpha is set to Alpha. At DelayDuration a linear
        /// fade to 0 starts and lasts FadeDuration. With the content defaults of 0.6 and 0.6, the
        /// arrow is fully shown for 0.6 s and gone at 1.2 s. OnComplete then deactivates the
        /// object.
        /// </summary>
        private Sequence CreateSequence(DamageIndicatorInstance instance)
        {
            Sequence sequence = DOTween.Sequence();
            sequence.Pause();

            sequence.InsertCallback(0f, () =>
            {
                instance.hierarchy.sprite.alpha = Alpha;
            });

            sequence.Insert(DelayDuration, DOTween.To(() =>
            {
                return instance.hierarchy.sprite.alpha;
            }, (f) =>
            {
                instance.hierarchy.sprite.alpha = f;
            }, 0, FadeDuration).SetEase(Ease.Linear));

            // Without this, DOTween would destroy the sequence after its first run and Restart on
            // the next hit would have nothing to replay.
            sequence.SetAutoKill(false);

            sequence.OnComplete(() =>
            {
                instance.hierarchy.gameObject.SetActive(false);
            });

            sequence.OnUpdate(() =>
            {
                Vector3 direction = instance.sourcePoint - viewOriginPosition_;
                // A zero-length direction has no look rotation, so in that case the heading falls
                // back to 0.
                float enemyRotationY = ((direction.sqrMagnitude > 0.0f)
                    ? Quaternion.LookRotation(direction).eulerAngles.y
                    : 0.0f);
                // Angle from the damage heading to the camera yaw, in the range -180 to 180. For
                // example, a source heading of 90 with a camera yaw of 0 gives -90, which becomes
                // the sprite's Z rotation.
                float deltaAngle = Mathf.DeltaAngle(enemyRotationY, viewOriginRotation_.y);

                float enemyDistance = Vector3.Distance(instance.sourcePoint, playerOrigin_);

                // When distance hiding is on, a source 2 units or closer (default
                // MinVisibleDistance) hides the arrow. Otherwise the arrow is shown. This runs
                // every update, so an arrow reappears if the distance grows.
                instance.hierarchy.gameObject.SetActive(!EnableInvisibleByDistance || enemyDistance > MinVisibleDistance);
                instance.hierarchy.transform.localEulerAngles = new Vector3(0f, 0f, deltaAngle);
            });

            return sequence;
        }

        /// <summary>
        /// Pool item that pairs one prefab instance with its reusable sequence and the world point
        /// it points to.
        /// </summary>
        private class DamageIndicatorInstance : IDisposable
        {
            public DamageIndicatorHierarchy hierarchy;
            public Vector3 sourcePoint;
            public Sequence tween;

            public void Dispose()
            {
                tween?.Kill();
            }
        }
    }
}
