namespace RelocationModule.SpawnsPoints
{
  using MapsModule;
  using WorldMapModule;

  /// <summary>
  /// Fills the spawn point models of every map from the content (opened as the table says, with
  /// their requirements) and lets them go when the location is left.
  /// </summary>
  public class SpawnPointsController : SharedObject
  {
    private SpawnModelsHolder spawnModelsHolder_;

    public override void OnDataLoaded()
    {
      GetSharedObject(out spawnModelsHolder_);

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

    public override void Dispose()
    {
      if (spawnModelsHolder_ == null)
      {
        return;
      }

      foreach (var model in spawnModelsHolder_.spawnModels.Values)
      {
        model.Dispose();
      }

      spawnModelsHolder_.spawnModels.Clear();
    }
  }
}
