/*
 * Registers relocation objects in the shared container on a given layer. InitModule adds the core
 * controller aliased as IRelocation, along with the view, ads bridge and fuel parts.
 * InitCurrentModule and InitRelocationStateModule add the per-state controllers, and Sync sends a
 * "Relocation" sync request through the online controller.
 */
namespace RelocationModule
{
  using RelocationModule.Fuel;
  using RelocationModule.SpawnsPoints;
  using Online;
  using WorldMapModule;

  public class RelocationModuleController
  {
    public static void InitModule(int layer)
    {
      Shared.AddAlias<RelocationController, IRelocation>(layer);
      Shared.Add<RelocationViewController>(layer);
      Shared.Add<RelocationAdsBridge>(layer);
      Shared.Add<FuelController>(layer);
      Shared.Add<FuelModel>(layer);
    }

    public static void InitCurrentModule(int layer)
    {
      Shared.Add<SpawnPointsController>(layer);
      
      Shared.Add<RelocationCurrentController>(layer);
      Shared.Add<RelocationNetworkController>(layer);
      Shared.Add<RelocationCompleteSoundController>(layer);
    }

    public static void Sync()
    {
      var online = Shared.Get<ISyncOnlineController>();

      online.SendSync("Relocation");
    }

    public static void InitRelocationStateModule(int layer)
    {
      Shared.Add<RelocationCurrentController>(layer);
      Shared.Add<RelocationStateAdsController>(layer);
      Shared.Add<RelocationNetworkController>(layer);
    }
  }
}
