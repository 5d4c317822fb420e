/*
 * Registers the objects finder's shared services on the given layer: the provider manager, the
 * pathfinder, the finder model and the UI bridge.
 */
namespace ObjectsFinderModule
{
    public class ObjectsFinderModuleController
    {
        public static void InitModule(int layer)
        {
            Shared.Add<ObjectsProviderManager>(layer);
            Shared.Add<ObjectPathfinder>(layer);
            Shared.Add<ObjectsFinderModel>(layer);
            Shared.Add<ObjectsFinderInteractiveUIBridge>(layer);
        }
    }
}
