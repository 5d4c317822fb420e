/*
 * Tracks whether the local player has the thermal imaging buff and drives a dedicated camera for
 * it. OnDataLoaded finds the camera manager and creates a disabled camera parented to the player
 * camera. It then subscribes to buff additions and removals on the local player. A buff whose id
 * matches the configured one sets ThermalImagingActivated and switches the camera. Dispose
 * destroys the camera's GameObject.
 */
using System;
using BuffsModule;
using SolleTo.Infrastructure;
using PlayerCameraModule;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace ThermalImagingModule
{
    public class ThermalImagingPermanentController : SharedObject
    {
        private bool thermalImagingActivated_;
        
        private PlayerCameraManager cameraManager_;
        private Camera thermalCamera_;
        private GameObject thermalCameraGameObject_;
        private MyPlayerModel myPlayerModel_;
        
        /// <summary>
        /// Subscribed to by FarClippingModifierController and PlayerThermalImagingComponent.
        /// </summary>
        internal event Action ThermalImagingStateChanged;

        public bool ThermalImagingActivated
        {
            get => thermalImagingActivated_;
            set
            {
                // The event is raised only on a real change, so a second BuffAdded for the same
                // buff raises nothing.
                if (value != thermalImagingActivated_)
                {
                    thermalImagingActivated_ = value;
                    ThermalImagingStateChanged.SafeInvoke();
                }
            }
        }

        public ThermalImagingPermanentController()
        {
            
        }

        public override void Dispose()
        {
            if (thermalCameraGameObject_ != null)
            {
                UnityEngine.Object.Destroy(thermalCameraGameObject_);
            }
        }

        public override void OnDataLoaded()
        {
            if (!TryGetSharedObject(out cameraManager_))
            {
                Exc.Report(3003, "CameraManager not found");
                return;
            }

            // The camera is created before the MyPlayerModel lookup. If that lookup fails, the
            // camera exists but nothing ever enables it.
            CreateThermalImagingCamera();

            if (!TryGetSharedObject(out myPlayerModel_))
            {
                Exc.Report(3003, $"{nameof(MyPlayerModel)} not found");
                return;
            }

            myPlayerModel_.model.buffs.BuffAdded += BuffAddedHandler;
            myPlayerModel_.model.buffs.BuffRemoved += BuffRemovedHandler;
        }

        private void BuffAddedHandler(BuffModel buff)
        {
            if (buff.id == ThermalImagingContentMap.ThermalImagingSettings.thermalImagingBuffId)
            {
                ThermalImagingActivated = true;
                SetCameraEnabled(true);
            }
        }
        
        private void BuffRemovedHandler(int id)
        {
            if (id == ThermalImagingContentMap.ThermalImagingSettings.thermalImagingBuffId)
            {
                ThermalImagingActivated = false;
                SetCameraEnabled(false);
            }
        }
        
        private void CreateThermalImagingCamera()
        {
            Camera playerCamera = cameraManager_.PlayerCamera;

            thermalCameraGameObject_ = new GameObject("ThermalImagingCamera");
            // The value 1 << 20 has only bit 20 set, the same number PlayerThermalImagingComponent
            // uses as the graphics layer while thermal imaging is on.
            thermalCamera_ = SolleTo.Infrastructure.CameraManager.CreateCamera(thermalCameraGameObject_, CameraClearFlags.Depth, 1 << 20, 7.0f);
            // Copies the player camera's clip planes and sits at its origin with identity
            // rotation, so it sees exactly the same view.
            thermalCamera_.nearClipPlane = playerCamera.nearClipPlane;
            thermalCamera_.farClipPlane = playerCamera.farClipPlane;
            thermalCamera_.transform.SetParent(playerCamera.transform);
            thermalCamera_.transform.localRotation = Quaternion.identity;
            thermalCamera_.transform.localPosition = new Vector3(0, 0, 0);
            // Stays disabled until the buff is added.
            thermalCamera_.enabled = false;
            
            cameraManager_.Camera.AddCamera(thermalCamera_);
        }
        
        internal void SetCameraEnabled(bool cameraEnabled)
        {
            thermalCamera_.enabled = cameraEnabled;
        }
    }
}
