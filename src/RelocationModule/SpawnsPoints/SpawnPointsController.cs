namespace RelocationModule.SpawnsPoints
{
  using InteractiveObjectDetectorModule;
  using MapsModule;
  using PlayerModule.MyPlayer;
  using UnityEngine;
  using WorldMapModule;

  /// <summary>
  /// Fills the spawn point models of every map from the content once (opened as the table says, with
  /// their requirements); they outlive the location, as the world map that shows them does. In the
  /// location, a closed spawn point of its map that unlocks at approach is opened through the server
  /// when the player comes within the interaction distance.
  /// </summary>
  public class SpawnPointsController : SharedObject
  {
    private SpawnModelsHolder spawnModelsHolder_;
    private MyPlayerModel myPlayerModel_;
    private LocationModel locationModel_;
    private RelocationNetworkController network_;

    public override void OnDataLoaded()
    {
      GetSharedObject(out spawnModelsHolder_);
      GetSharedObject(out myPlayerModel_);
      GetSharedObject(out locationModel_);
      GetSharedObject(out network_);

      if (spawnModelsHolder_.spawnModels.Count == 0)
      {
        foreach (var entry in MapsModuleContentMap.MapSpawnPoints.Values)
        {
          spawnModelsHolder_.spawnModels[entry.id] = new SpawnPointModel(entry);
        }

        foreach (var requirement in MapsModuleContentMap.MapSpawnPointRequirements.Values)
        {
          SpawnPointModel model;
          if (spawnModelsHolder_.spawnModels.TryGetValue(requirement.spawn_point_id, out model))
          {
            model.requirements.Add(requirement);
          }
        }
      }

      network_.SpawnPointUnlocked += HandleSpawnPointUnlocked;
      myPlayerModel_.MovedShiftDistance += HandleMoved;
    }

    private void HandleMoved()
    {
      var distance = InteractiveObjectDetectorContentMap.InteractiveObjectDetector.interactionDistance3D;
      foreach (var model in spawnModelsHolder_.spawnModels.Values)
      {
        if (!model.Opened && model.unlockAtApproach && model.Entry.map_id == locationModel_.MapId
            && Vector3.Distance(myPlayerModel_.model.Position, model.position) <= distance)
        {
          network_.SendOpenSpawnPoint(model.Entry.map_id, model.Entry.id);
        }
      }
    }

    private void HandleSpawnPointUnlocked(int spawnPointId)
    {
      SpawnPointModel model;
      if (spawnModelsHolder_.spawnModels.TryGetValue(spawnPointId, out model))
      {
        model.Opened = true;
      }
    }

    public override void Dispose()
    {
      if (network_ == null)
      {
        return;
      }
      network_.SpawnPointUnlocked -= HandleSpawnPointUnlocked;
      myPlayerModel_.MovedShiftDistance -= HandleMoved;
    }
  }
}
