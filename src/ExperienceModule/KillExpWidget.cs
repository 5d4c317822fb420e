/*
 * A pooled floating label that shows the experience from a kill at a world position. It fades in
 * while drifting up, then flies toward and shrinks onto the player level container. When the
 * flight ends it reports the amount to ExperienceManager and releases itself back to the pool. The
 * constructor builds the UI once. Reset makes the widget visible with a transparent label, Show
 * starts the animation, OnRelease stops and hides it, and OnDispose destroys its objects.
 */
using DG.Tweening;
using HudSystem;
using NguiTools;
using PlayerCameraModule;
using UnityEngine;

namespace ExperienceModule
{
    public class KillExpWidget : PoolItem
    {
        private readonly KillExpWidgetHierarchy hierarchy_;

        private readonly UnityEngine.Transform targetHolder_;

        private readonly NguiManager nguiManager_;

        private readonly ExperienceManager experienceManager_;

        /// <summary>
        /// Holds whichever stage is running: the rise sequence first, then the final sequence
        /// assigned from the rise's own callback, so a kill always stops the current stage.
        /// </summary>
        private DG.Tweening.Sequence sequence_;

        public int ExpValue { get; private set; }

        public KillExpWidget()
        {
            Shared.Get<NguiManager>(out nguiManager_);
            Shared.Get<ExperienceManager>(out experienceManager_);
            PrefabsManagerNGUI prefabsManager;
            Shared.Get<PrefabsManagerNGUI>(out prefabsManager, 3);
            IHudStateSwitcher hudStateSwitcher;
            Shared.Get<IHudStateSwitcher>(out hudStateSwitcher);
            PlayerCameraManager playerCameraManager;
            Shared.Get<PlayerCameraManager>(out playerCameraManager);
            // The holder is loaded before the next line instantiates the widget prefab by name.
            prefabsManager.Load(PrefabHolders.ExpiriencePrefabsHolder);
            hierarchy_ = prefabsManager.InstantiateNGUIIn<KillExpWidgetHierarchy>(PrefabNamesNGUI.KillExpWidget, nguiManager_.SafeArea.gameObject);
            hudStateSwitcher.Register(HudState.Ign, hierarchy_.container);
            // An empty transform that followTarget tracks; moving it in world space moves the
            // label on screen through the game and UI cameras.
            targetHolder_ = new GameObject("KillExpWidgetTargetHolder").transform;
            hierarchy_.followTarget.uiCamera = nguiManager_.FullArea.UICamera;
            hierarchy_.followTarget.gameCamera = playerCameraManager.PlayerCamera;
            hierarchy_.followTarget.target = targetHolder_;
        }

        public override void Reset()
        {
            hierarchy_.gameObject.SetActive(value: true);
            targetHolder_.gameObject.SetActive(value: true);
            // Starts transparent so the fade-in tween in CreateSequence goes from 0 to 1.
            hierarchy_.expLabel.alpha = 0f;
        }

        protected override void OnDispose()
        {
            Object.Destroy(hierarchy_.gameObject);
            Object.Destroy(targetHolder_.gameObject);
        }

        protected override void OnRelease()
        {
            if (sequence_ != null)
            {
                sequence_.Kill();
            }
            // Objects are hidden rather than destroyed so Reset can reuse them when the pool hands
            // the widget out again.
            targetHolder_.gameObject.SetActive(value: false);
            if (hierarchy_ != null)
            {
                hierarchy_.gameObject.SetActive(value: false);
            }
        }

        public void Show(int exp, Vector3 worldPosition)
        {
            ExpValue = exp;
            string text = Localisations.Get("UI_Exp_Kill_Combat");
            text = text.Replace("%amount%", exp.ToString());
            hierarchy_.expLabel.text = text;
            targetHolder_.position = worldPosition;
            hierarchy_.followTarget.enabled = true;
            // The final sequence shrinks the container to half size, so a reused widget has to
            // restore full scale here.
            hierarchy_.container.transform.localScale = Vector3.one;
            CreateSequence();
        }

        private void CreateSequence()
        {
            if (sequence_ != null)
            {
                sequence_.Kill();
            }
            // The start point is captured once, so the rise covers exactly one world unit up over
            // 1.5 s while the label fades in over the first 0.3 s.
            Vector3 pos = targetHolder_.position;
            sequence_ = DOTween.Sequence();
            _ = sequence_.Insert(0f, DOTween.To(() => 0f, delegate (float a)
            {
                hierarchy_.expLabel.alpha = a;
            }, 1f, 0.3f)).SetEase(Ease.OutQuad);
            _ = sequence_.Insert(0f, DOTween.To(() => pos, delegate (Vector3 x)
            {
                targetHolder_.position = x;
            }, pos + Vector3.up, 1.5f).SetEase(Ease.InQuad));
            // An appended callback runs after the longest inserted tween, so the final stage
            // begins at 1.5 s.
            _ = sequence_.AppendCallback(delegate
            {
                sequence_ = CreateFinalSequence();
            });
        }

        private DG.Tweening.Sequence CreateFinalSequence()
        {
            // This is the level container's position in the container's own space. Added to
            // localPosition, it gives the end point in parent space while the container has unit
            // scale and no rotation, and Show sets the unit scale.
            Vector3 a = hierarchy_.container.transform.InverseTransformPoint(nguiManager_.FullArea.PlayerLevelContainer.transform.position);
            // Following is switched off so the tracker stops repositioning the container while it
            // flies to the level display.
            hierarchy_.followTarget.enabled = false;
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            _ = sequence.Insert(0f, DOTween.To(() => hierarchy_.container.transform.localPosition, delegate (Vector3 x)
            {
                hierarchy_.container.transform.localPosition = x;
            }, a + hierarchy_.container.transform.localPosition, 0.6f).SetEase(Ease.InQuad));
            _ = sequence.Insert(0f, DOTween.To(() => hierarchy_.container.transform.localScale, delegate (Vector3 x)
            {
                hierarchy_.container.transform.localScale = x;
            }, Vector3.one * 0.5f, 0.6f).SetEase(Ease.InQuad));
            // Runs after the 0.6 s move and shrink. It reports the amount, then Release returns
            // the widget to the pool, and the pool calls OnRelease.
            _ = sequence.AppendCallback(delegate
            {
                experienceManager_.InvokeExpGainCompleted(ExpValue);
                Release();
            });
            return sequence;
        }
    }
}
