namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// The map the voxel editor works on: the location's map until another is loaded.
    /// </summary>
    public class VoxelEditorModel : SharedObject
    {
        public int MapId;

        public override void Init()
        {
            MapId = GetSharedObject<LocationModel>().MapId;
        }
    }
}
