using System;
using ListsFilter;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// Keeps the level stats rows of voxels whose durability is within the bounds, both included;
    /// as a searcher it finds rows by title or id.
    /// </summary>
    public class VoxelEditorHealthFilter : Filter<UIVoxelEditorLevelStatsItemHierarchy>
    {
        private readonly int min_;
        private readonly int max_;

        public VoxelEditorHealthFilter(string title, int min, int max)
        {
            Title = title;
            min_ = min;
            max_ = max;
        }

        public override bool Check(UIVoxelEditorLevelStatsItemHierarchy item)
        {
            return item.Data.Voxel != null && item.Data.Voxel.durability >= min_ && item.Data.Voxel.durability <= max_;
        }

        public override bool Search(UIVoxelEditorLevelStatsItemHierarchy item, string text)
        {
            return item.titleLabel.text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 || item.idLabel.text.Contains(text);
        }
    }
}
