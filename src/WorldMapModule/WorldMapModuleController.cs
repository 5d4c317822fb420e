/*
 * Registers this module's shared objects for each context: the HUD controller in the HUD context,
 * and the path, logistics, relocation, spawn model and world map controllers in the WorldMap
 * context. Any other context registers nothing.
 */
using SolleTo.Infrastructure;
using WorldMapModule.Logistics;

namespace WorldMapModule
{
    public class WorldMapModuleController : ModuleController
    {
        public override ModuleControllerPriority Priority
        {
            get
            {
                return ModuleControllerPriority.HighLogic;
            }
        }

        public override void Init(int context)
        {
            switch (context)
            {
                case Contexts.HUD:
                    Shared.Add<WorldMapHudController>(context);
                    break;
                case Contexts.WorldMap:
                    Shared.Add<SpawnPointPathNodesManager>(context);
                    Shared.Add<LogisticsController>(context);
                    Shared.Add<RelocationModel>(context);
                    Shared.Add<SpawnModelsHolder>(context);
                    Shared.Add<WorldMapController>(context);
                    break;
            }
        }
    }
}
