/*
 * Debug tool that adds a "get cams" button to the shared DebugButtonsManager. Pressing it finds
 * the scene's cameras and adds one button per camera that flips that camera's enabled flag.
 * OnDataLoaded must run before the other members, since it fetches the manager they all use.
 * Dispose removes the main button and every per-camera button.
 */
namespace SolleTo.Infrastructure
{
    using SolleTo.Utils;
    using UnityEngine;

    public class CameraManagerProfilerDebug : SharedObject
    {
        public CameraManagerProfilerDebug()
        {
        }

        private DebugButton button_;

        private DebugButton[] buttons_;

        private Camera[] cameras_;

        private DebugButtonsManager manager_;

        public override void Dispose()
        {
            // DebugButtonsManager.Remove also disposes the button, clearing its action.
            this.manager_.Buttons.Remove(this.button_);

            this.ClearButtons();
        }

        private void ClearButtons()
        {
            if (this.buttons_ != null)
            {
                int i = 0;

                DebugButton[] array = this.buttons_;

                for (int length = array.Length; i < length; i++)
                {
                    this.manager_.Buttons.Remove(array[i]);
                }
            }
        }

        public override void OnDataLoaded()
        {
            this.GetSharedObject(out this.manager_);

            this.button_ = this.manager_.Add(
                "get cams",
                KeyCode.G,
                this.GetCameras);
        }

        private void GetCameras()
        {
            this.cameras_ = FindObjectsOfType<Camera>();

            // Buttons from an earlier scan are removed before the array is replaced, so repeated
            // presses don't pile up entries.
            this.ClearButtons();

            this.buttons_ = new DebugButton[this.cameras_.Length];

            for (int i = 0; i < this.cameras_.Length; i++)
            {
                // Copied into a local so each lambda captures its own index rather than the shared
                // loop variable.
                int index = i;

                this.buttons_[i] = this.manager_.Add(
                this.cameras_[i].name,
                KeyCode.G,
                () =>
                {
                    this.ToggleCamera(index);
                });
            }
        }

        private void ToggleCamera(int index)
        {
            Camera camera = this.cameras_[index];

            // A destroyed Unity camera compares equal to null, so the list is rebuilt instead;
            // that press then toggles nothing.
            if (camera == null)
            {
                this.GetCameras();

                return;
            }

            camera.enabled = !camera.enabled;
        }
    }
}
