namespace RaycastModule
{
    /// <summary>
    /// The engine layer of the voxels' colliders, as LayerManager names the characters' layers.
    /// </summary>
    public static class voxelConsts
    {
        public const int CollideVoxelLayer = 8;
    }
}
