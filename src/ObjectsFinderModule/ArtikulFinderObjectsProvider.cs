/*
 * Fans one expansion out to four artikul sources in a fixed order: mob drops, voxel clusters,
 * lootable shapes, then crafting. Each sub-provider gets the same args, base object and iterator.
 * The caller therefore sees one stream of candidate objects and cannot tell which source produced
 * each.
 */
using System;

namespace ObjectsFinderModule
{
    public class ArtikulFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly ArtikulMobFinderObjectsProvider artikulMobFinderObjectsProvider_;
        private readonly ArtikulVoxelFinderObjectsProvider artikulVoxelFinderObjectsProvider_;
        private readonly ArtikulShapeFinderObjectsProvider artikulShapeFinderObjectsProvider_;
        private readonly ArtikulCraftFinderObjectsProvider artikulCraftFinderObjectsProvider_;

        /// <summary>
        /// Each source is created here and owned by this provider rather than taken from Shared.
        /// </summary>
        public ArtikulFinderObjectsProvider()
        {
            artikulMobFinderObjectsProvider_ = new ArtikulMobFinderObjectsProvider();
            artikulVoxelFinderObjectsProvider_ = new ArtikulVoxelFinderObjectsProvider();
            artikulShapeFinderObjectsProvider_ = new ArtikulShapeFinderObjectsProvider();
            artikulCraftFinderObjectsProvider_ = new ArtikulCraftFinderObjectsProvider();
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            artikulMobFinderObjectsProvider_.IterateSurround(args, baseObject, iterator);
            artikulVoxelFinderObjectsProvider_.IterateSurround(args, baseObject, iterator);
            artikulShapeFinderObjectsProvider_.IterateSurround(args, baseObject, iterator);
            artikulCraftFinderObjectsProvider_.IterateSurround(args, baseObject, iterator);
        }
    }
}
