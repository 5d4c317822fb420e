using CraftyVoxelEngine;
using NguiTools;
using PlayerCameraModule;
using UnityEngine;

namespace PlayerNicknameGuiModule
{
    /// <summary>
    /// Puts a nickname tag on the screen over its player: shown while the player is in front of the
    /// camera and on the screen (VisibleByAnchor) and not hidden behind the voxels, that is while a ray
    /// from the camera reaches one of its raycast positions (VisibleByRaycast). Conflict hides no tag.
    /// </summary>
    public class NicknameVisibilityController
    {
        private readonly PlayerNicknameModel model_;

        public NicknameVisibilityController(PlayerNicknameModel model)
        {
            model_ = model;
            model_.VisibleByConflict = true;
        }

        public void Update()
        {
            PlayerCameraManager cameraManager;
            NguiManager nguiManager;
            PlayerNicknamesManager nicknamesManager;
            if (!Shared.TryGet(out cameraManager) || cameraManager.PlayerCamera == null || !Shared.TryGet(out nguiManager)
                || !Shared.TryGet(out nicknamesManager, GuiModulesContext.Tech))
            {
                model_.VisibleByAnchor = false;
                return;
            }
            Camera camera = cameraManager.PlayerCamera;
            Vector3 viewport = camera.WorldToViewportPoint(model_.worldPosition);
            model_.VisibleByAnchor = viewport.z > 0f && viewport.x >= 0f && viewport.x <= 1f && viewport.y >= 0f && viewport.y <= 1f;
            Vector3 uiPoint = nguiManager.FullArea.UICamera.ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, 0f));
            Vector3 local = nicknamesManager.Panel.transform.InverseTransformPoint(uiPoint);
            model_.screenPosition = new Vector3(local.x, local.y, 0f);
            model_.VisibleByRaycast = !model_.VisibleByAnchor || Reaches(camera.transform.position);
        }

        private bool Reaches(Vector3 origin)
        {
            VoxelRaycastManager voxels;
            if (model_.raycastPositions == null || !Shared.TryGet(out voxels))
            {
                return true;
            }
            foreach (Vector3 position in model_.raycastPositions)
            {
                Vector3 direction = position - origin;
                if (!voxels.Raycast(origin, direction, direction.magnitude).success)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
