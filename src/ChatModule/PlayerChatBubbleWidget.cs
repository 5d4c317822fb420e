/*
 * A pooled chat bubble in the NGUI safe area that follows a point above a player in the world.
 * Init instantiates the bubble prefab once and points its follow component at the UI and player
 * cameras. Reset readies a pooled instance for reuse, and SetFollowTarget makes a fresh anchor
 * under the target. Show and Hide fade the widget alpha with DOTween; Hide calls Free right away
 * and calls Release when its fade ends. OnRelease then clears the tween, player, follow target and
 * anchor and fires ReleaseHappened. The content is active only while both the logical flag and the
 * follow component's on-screen flag are true.
 */
using System;
using UnityEngine;
using DG.Tweening;
using NguiTools;
using PlayerModule;
using SolleTo.Infrastructure;

namespace ChatModule
{
    public class PlayerChatBubbleWidget : PoolItem
    {
        /// <summary>
        /// Subscribers are one-shot: the delegate is cleared after it fires on release and also on
        /// dispose.
        /// </summary>
        public Action ReleaseHappened;

        private PlayerChatBubbleHierarchy hierarchy_;
        private Transform anchor_;
        private bool visibleByLogic_;
        private bool visibleByPosition_;
        private Tweener tweener_;
        private float fadeDuration_;
        /// <summary>
        /// SHOW is the state after Reset, SHOWING after Show and HIDING after Hide; a Show or Hide
        /// call matching the current state is ignored.
        /// </summary>
        private int state_;
        private const int SHOW = 0;
        private const int SHOWING = 1;
        private const int HIDING = 2;

        public PlayerModel PlayerModel { get; set; }

        public bool VisibleByLogic
        {
            get
            {
                return visibleByLogic_;
            }
            set
            {
                visibleByLogic_ = value;
                UpdateVisible();
            }
        }

        public void Init(float fadeDuration)
        {
            fadeDuration_ = fadeDuration;

            NguiManager nguiManager;
            Shared.Get(out nguiManager);

            PrefabsManagerNGUI prefabsManagerNGUI;
            Shared.Get(out prefabsManagerNGUI, 3);

            CameraManager cameraManager;
            Shared.Get(out cameraManager);

            prefabsManagerNGUI.Load(PrefabHolders.ChatModulePrefabsHolder);

            hierarchy_ = prefabsManagerNGUI.InstantiateNGUIIn<PlayerChatBubbleHierarchy>(PrefabNamesNGUI.PlayerChatBubbleWidget, nguiManager.SafeArea.gameObject);
            hierarchy_.followTarget.uiCamera = nguiManager.FullArea.UICamera;
            hierarchy_.followTarget.gameCamera = cameraManager.PlayerCamera;
            // The follow component reports on-screen changes here, which feed visibleByPosition_.
            hierarchy_.followTarget.onChange += UpdateAnchorVisiblity;
        }

        protected override void OnDispose()
        {
            hierarchy_.followTarget.onChange -= UpdateAnchorVisiblity;

            UnityEngine.Object.Destroy(hierarchy_.gameObject);
            ReleaseHappened = null;
        }

        protected override void OnRelease()
        {
            // Killing the running tween keeps its onComplete from firing later on an instance that
            // has already been reused.
            if(tweener_ != null)
            {
                tweener_.Kill();
            }
            tweener_ = null;

            PlayerModel = null;
            hierarchy_.gameObject.SetActive(false);
            hierarchy_.followTarget.target = null;

            if(anchor_ != null)
            {
                UnityEngine.Object.Destroy(anchor_.gameObject);
            }

            ReleaseHappened.SafeInvoke();
            ReleaseHappened = null;
        }

        public override void Reset()
        {
            state_ = SHOW;

            // Reset destroys any anchor left over from a previous use before the next
            // SetFollowTarget creates a new one.
            if(anchor_ != null)
            {
                UnityEngine.Object.Destroy(anchor_.gameObject);
            }
            hierarchy_.titleLabel.text = string.Empty;
            hierarchy_.gameObject.SetActive(true);
        }

        public void SetFollowTarget(Transform followTarget, float height)
        {
            anchor_ = new GameObject("PlayerChatBubbleAnchor").transform;
            anchor_.SetParent(followTarget);
            anchor_.localEulerAngles = Vector3.zero;
            anchor_.localScale = Vector3.zero;
            // Only the anchor's position is used by the follow component; a height of 2 places it
            // 2 units along the target's local Y axis.
            anchor_.localPosition = new Vector3(0f, height, 0f);

            hierarchy_.followTarget.target = anchor_;
        }

        public void SetText(string text)
        {
            hierarchy_.titleLabel.text = text;
        }

        public void SetBackgroundColor(Color color)
        {
            hierarchy_.backgroundSprite.color = color;
            hierarchy_.backgroundSprite2.color = color;
        }

        public void Show()
        {
            if(state_ == SHOWING)
            {
                return;
            }

            if(tweener_ != null)
            {
                tweener_.Kill();
            }

            // Alpha restarts at 0, so a fade-in always begins from invisible, even when it
            // interrupts a fade-out.
            hierarchy_.widget.alpha = 0f;
            tweener_ = DOTween.To(() => { return hierarchy_.widget.alpha; }, (a) => { hierarchy_.widget.alpha = a; }, 1f, fadeDuration_);
            // Clearing the reference on completion keeps later Show or Hide calls from killing a
            // tween that has already finished.
            tweener_.onComplete += () => { tweener_ = null; };

            state_ = SHOWING;
        }

        public void Hide()
        {
            if(state_ == HIDING)
            {
                return;
            }

            if(tweener_ != null)
            {
                tweener_.Kill();
            }

            // The fade-out starts from the current alpha, so interrupting a fade-in at 0.4 fades
            // down from 0.4 over the full duration.
            tweener_ = DOTween.To(() => { return hierarchy_.widget.alpha; }, (a) => { hierarchy_.widget.alpha = a; }, 0f, fadeDuration_);
            // Release runs only after the fade ends, which triggers OnRelease and ReleaseHappened.
            tweener_.onComplete += () => { Release(); };

            state_ = HIDING;
            Free();
        }

        private void UpdateAnchorVisiblity(bool isVisible)
        {
            visibleByPosition_ = isVisible;
            UpdateVisible();
        }

        private void UpdateVisible()
        {
            // For example, a bubble that is logically visible but has an off-screen anchor keeps
            // its content hidden.
            var visible = visibleByLogic_ && visibleByPosition_;
            hierarchy_.content.gameObject.SetActive(visible);
        }
    }
}
