/*
 * Tracks a group of voxels that becomes active when a point falls inside a box around it, and owns
 * a selection view built from the same voxels. AddVoxel updates both the key list and the view.
 * CalcBuilds must then run to set the bounds that ChechBounds tests before toggling the active
 * flag. Deactivating hides the view, while activating only flips the flag.
 */
using SolleTo.Infrastructure;
using CraftyVoxelEngine;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InteractiveVoxelsModule
{
    public class InteractiveGroup : IDisposable
    {
        public InteractiveGroup()
        {
            IsActive = false;
            Voxels = new List<VoxelKey>();
            Selection = new InteractiveGroupView();
        }

        public Action Action { get; set; }

        public bool IsActive { get; private set; }

        public List<VoxelKey> Voxels { get; private set; }
        private InteractiveGroupView Selection { get; set; }
        private Bounds Bounds { get; set; }

        public void AddVoxel(VoxelKey voxel, PrefabsManager prefabsManager, GameObject parent)
        {
            Voxels.Add(voxel);
            Selection.AddVoxel(voxel, prefabsManager, parent);
        }

        public void CalcBuilds(float activationDelta)
        {
            if (Voxels.Count == 0)
            {
                return;
            }
            // The box is centred on the first voxel only, with half-size activationDelta on each
            // axis; for example, delta 3 around x = 10 spans x 7 to 13.
            Bounds = new Bounds(Voxels[0].ToVector(), Vector3.one * 2 * activationDelta);
        }

        public bool IsVoxelContainGroup(VoxelKey voxel)
        {
            for (int i = 0; i < Voxels.Count; i++)
            {
                if (Voxels[i].Equals(voxel))
                {
                    return true;
                }
            }
            return false;
        }

        public void SetActive(bool isActive)
        {
            // Repeated calls with the same value return early, so the view is hidden only on an
            // actual change to inactive.
            if (isActive == IsActive)
            {
                return;
            }
            IsActive = isActive;
            if (!isActive)
            {
                Selection.SetActive(isActive);
            }
        }

        public void ChechBounds(Vector3 point)
        {
            SetActive(Bounds.Contains(point));
        }
        public void CheckCameraAngle(Camera camera, float showAngle)
        {
            Selection.CheckVisibility(camera, showAngle);
        }

        public void Dispose()
        {
            Selection.Dispose();
        }
    }
}
