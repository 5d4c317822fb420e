/*
 * Requests chest loot as the player moves. Each time MovedShiftDistance fires, every shape whose
 * model is within LootSettings.DistanceForPrivLootCreate of the player is checked. If its entry is
 * a map object with DropBonusId above 0 and DropQuestId equal to 0, it goes to
 * NetworkPrivLootManager.TryCreateMapObjectLoot, which skips objects that already have a valid
 * drop. Scanning starts only after OnDataLoaded.
 */
using SolleTo;
using LootModule;
using MapsModule;
using PlayerModule.MyPlayer;
using ShapesModule;

namespace LootPrivModule
{
    public class PrivLootShapeChecker : SharedObject
    {
        private MyPlayerModel myPlayerModel_;
        private ShapeManager shapeManager_;
        private NetworkPrivLootManager networkPrivLootManager_;

        public override void Init()
        {
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out shapeManager_);
            GetSharedObject(out networkPrivLootManager_);
        }

        public override void OnDataLoaded()
        {
            myPlayerModel_.MovedShiftDistance += ScanShapes;
        }
        
        private void ScanShapes()
        {
            if (shapeManager_.Shapes != null)
            {
                for (int i = 0; i < shapeManager_.Shapes.Count; ++i)
                {
                    ShapeInstance shape = shapeManager_.Shapes[i];
                    if (shape.Model != null)
                    {
                        // The check is inclusive, so a shape exactly at the limit qualifies.
                        if (Vector3Utils.GetDistance(shape.Model.transform.position, myPlayerModel_.model.Position) <= LootContentMap.LootSettings.DistanceForPrivLootCreate)
                        {
                            // The pattern match skips shapes whose entry is not a
                            // MapObjectsEntries.
                            if (shape.Model.Entry is MapObjectsEntries entry && entry.DropBonusId > 0 && entry.DropQuestId == 0)
                                networkPrivLootManager_.TryCreateMapObjectLoot(entry.Id);
                        }
                    }
                }
            }
        }

        public override void Dispose()
        {
            if (myPlayerModel_ != null)
            {
                myPlayerModel_.MovedShiftDistance -= ScanShapes;
            }
        }
    }
}
