/*
 * Flies the camera with DOTween to a fixed position and rotation and back again. CameraFlyOut must
 * run first: it saves the camera transform that CameraFlyBack restores. Flying out switches the
 * camera to a static state, marks the player visible by camera mode, hides the HUD layer and
 * tweens rotation and position together. When the move finishes it raises Moved(true). Flying back
 * raises Moved(false) at once, then restores, either instantly or by tween, and ends by raising
 * Restored, returning to person mode and clearing the HUD layer. Dispose kills unfinished tweens.
 */
using System;
using DG.Tweening;
using PlayerModule;
using HudSystem;
using UnityEngine;

namespace PlayerCameraModule
{
    public class TweenCameraController : IDisposable
    {
        public event Action<bool> Moved;
        public event Action Restored;

        /// <summary>
        /// The return duration starts equal to the outbound one. The player model, camera manager
        /// and HUD switcher must already be shared when the object is constructed.
        /// </summary>
        public TweenCameraController(Vector3 position, Vector3 rotation, float durationTo)
        {
            this.position = position;
            this.rotation = rotation;
            this.durationTo = durationTo;
            durationBack = durationTo;

            Shared.Get(out myPlayerModel_);
            Shared.Get(out cameraManager_);
            Shared.Get(out hudStateSwitcher_);
        }

        public void CameraFlyBack(bool instant = false)
        {
            // Moved(false) fires before the return begins and leaves the HUD layer hidden.
            OnCameraMoved(false);
            if (instant)
            {
                CameraReturned();
            }
            else
            {
                hudStateSwitcher_.SetNoHud(HudLayer.ByPlayerState);

                rotateTween_ = cameraManager_.Transform.DOLocalRotate(cameraRestore_.rotation, durationBack)
                    .SetEase(Ease.InOutQuad);

                // Only the move tween has a completion callback; both tweens share one duration,
                // so they finish together.
                moveTween_ = cameraManager_.Transform.DOMove(cameraRestore_.position, durationBack)
                    .SetEase(Ease.InOutQuad)
                    .OnComplete(CameraReturned);
            }
        }

        public void CameraFlyOut()
        {
            // The saved transform is what CameraFlyBack later tweens back to.
            cameraRestore_ = CameraTransform.Read(cameraManager_.Transform, cameraManager_.PlayerCamera);
            cameraManager_.StatesController.SwitchStaticState(cameraManager_.Transform.position, cameraManager_.Transform.rotation);
            myPlayerModel_.model.visibility.ByCameraMode = true;
            hudStateSwitcher_.SetNoHud(HudLayer.ByPlayerState);

            rotateTween_ = cameraManager_.Transform.DOLocalRotate(rotation, durationTo)
                .SetEase(Ease.InOutQuad);

            moveTween_ = cameraManager_.Transform.DOMove(position, durationTo)
                .SetEase(Ease.InOutQuad)
                .OnComplete(() => OnCameraMoved(true));
        }

        public void Dispose()
        {
            if (rotateTween_ != null)
            {
                rotateTween_.Kill();
            }

            if (moveTween_ != null)
            {
                moveTween_.Kill();
            }
        }

        /// <summary>
        /// When set, the HUD switches to this state once the camera arrives; when null, the HUD
        /// stays hidden.
        /// </summary>
        public int? movedHudState;

        public float durationTo;

        public float durationBack;

        public Vector3 position;

        public Vector3 rotation;

        private MyPlayer.MyPlayerModel myPlayerModel_;

        private PlayerCameraManager cameraManager_;

        private CameraTransform cameraRestore_;

        private IHudStateSwitcher hudStateSwitcher_;

        private Tweener rotateTween_;

        private Tweener moveTween_;

        private void CameraReturned()
        {
            Restored.SafeInvoke();
            cameraManager_.StatesController.SwitchToPersonMode(true);
            hudStateSwitcher_.Clear(HudLayer.ByPlayerState);
        }

        /// <summary>
        /// Moved always fires first; the stored HUD state applies only on arrival outward,
        /// otherwise the HUD layer is hidden.
        /// </summary>
        private void OnCameraMoved(bool isOut)
        {
            Moved.SafeInvoke(isOut);
            if (movedHudState.HasValue && isOut)
            {
                hudStateSwitcher_.Switch(HudLayer.ByPlayerState, movedHudState.Value);
            }
            else
            {
                hudStateSwitcher_.SetNoHud(HudLayer.ByPlayerState);
            }
        }
    }
}
