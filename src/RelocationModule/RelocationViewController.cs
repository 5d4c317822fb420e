namespace RelocationModule
{
  using HudSystem;
  using MapsModule;
  using RelocationModule.Fuel;
  using SolleTo.Utils;
  using WorldMapModule;

  /// <summary>
  /// The trip on the world map: an opened spawn point of another place, once selected, shows the ways
  /// to go there (by car, with its fuel and time, and on foot, with its time; or at once, where either
  /// map is reached instantly), and its button starts the trip. While the trip runs the map is open
  /// with the time left; when it ends the map closes.
  /// </summary>
  public class RelocationViewController : SharedObject
  {
    private WorldMapController worldMapController_;
    private SpawnModelsHolder spawnModelsHolder_;
    private RelocationModel relocationModel_;
    private IRelocation relocation_;
    private FuelModel fuelModel_;
    private LocationModel locationModel_;
    private UIWorldMapChangeLocationButtonsHierarchy buttons_;

    public override void OnDataLoaded()
    {
      GetSharedObject(out worldMapController_);
      GetSharedObject(out spawnModelsHolder_);
      GetSharedObject(out relocationModel_);
      GetSharedObject(out relocation_);
      GetSharedObject(out fuelModel_);
      GetSharedObject(out locationModel_);

      worldMapController_.IconSelected += HandleIconSelected;
      relocationModel_.OnTimeTicked += HandleTimeTicked;
      relocation_.RelocationStarting += HandleRelocationStarting;
      relocation_.RelocationCompleted += HandleRelocationCompleted;
    }

    public override void Dispose()
    {
      if (worldMapController_ == null)
      {
        return;
      }
      worldMapController_.IconSelected -= HandleIconSelected;
      relocationModel_.OnTimeTicked -= HandleTimeTicked;
      relocation_.RelocationStarting -= HandleRelocationStarting;
      relocation_.RelocationCompleted -= HandleRelocationCompleted;
    }

    /// <summary>
    /// The buttons of the map window, which exists once the world map has loaded its data.
    /// </summary>
    private UIWorldMapChangeLocationButtonsHierarchy Buttons
    {
      get
      {
        if (buttons_ == null)
        {
          buttons_ = worldMapController_.WorldMap.Hierarhy.ChangeLocationButtonsHierarchy;
          ButtonSet.Up(buttons_.driveButton, Drive, ButtonSetGroup.InWindow);
          ButtonSet.Up(buttons_.walkButton, () => Go(MapRelocationType.None), ButtonSetGroup.InWindow);
          ButtonSet.Up(buttons_.instantButton, () => Go(MapRelocationType.Instant), ButtonSetGroup.InWindow);
          buttons_.teleportButton.gameObject.SetActive(false);
          buttons_.widget.gameObject.SetActive(false);
        }
        return buttons_;
      }
    }

    private void HandleIconSelected(WorldMapObjectsEntries entry)
    {
      if (relocationModel_.IsRelocating == true)
      {
        return;
      }
      var from = WorldMapUtils.GetMapObjectBySpawnPoint(locationModel_.SpawnPointId);
      var target = spawnModelsHolder_.GetSpawnPointModel(entry);
      var show = from != null && target != null && target.Opened && target.Entry.id != locationModel_.SpawnPointId;
      Buttons.widget.gameObject.SetActive(show);
      if (!show)
      {
        return;
      }

      relocationModel_.SetDestinations(from.Position, entry);
      var options = relocationModel_.GetLocationArgs();
      var instant = IsInstant(locationModel_.MapId) || IsInstant(target.Entry.map_id);
      Buttons.driveWidget.gameObject.SetActive(!instant);
      Buttons.walkWidget.gameObject.SetActive(!instant);
      Buttons.instantWidget.gameObject.SetActive(instant);
      Buttons.driveLabel.text = TimeUtils.ToTimerCounter(options.driveTime);
      Buttons.driveAmount.amount.text = options.fuelPrice.ToString();
      Buttons.walkLabel.text = TimeUtils.ToTimerCounter(options.walkTime);
      Buttons.instantLabel.text = options.locationName;
    }

    private static bool IsInstant(int mapId)
    {
      MapsEntries map;
      return MapsModuleContentMap.Maps.TryGetValue(mapId, out map) && map.instant_move == 1;
    }

    /// <summary>
    /// By car when the fuel is there; else the market is told of the shortfall.
    /// </summary>
    private void Drive()
    {
      if (relocationModel_.IsRelocating != true && fuelModel_.IsEnough(relocationModel_.fuelPrice))
      {
        Go(MapRelocationType.ByCar);
      }
    }

    private void Go(MapRelocationType type)
    {
      if (relocationModel_.IsRelocating != true && !relocationModel_.StartingRelocation)
      {
        relocation_.StartRelocation(type);
      }
    }

    private void HandleRelocationStarting()
    {
      worldMapController_.ShowWorldMap();
      Buttons.widget.gameObject.SetActive(true);
      Buttons.driveWidget.gameObject.SetActive(relocationModel_.byCar);
      Buttons.walkWidget.gameObject.SetActive(!relocationModel_.byCar);
      Buttons.instantWidget.gameObject.SetActive(false);
    }

    /// <summary>
    /// The time left of the trip on the label of its way.
    /// </summary>
    private void HandleTimeTicked()
    {
      if (relocationModel_.IsRelocating == true)
      {
        (relocationModel_.byCar ? Buttons.driveLabel : Buttons.walkLabel).text = TimeUtils.ToTimerCounter(relocationModel_.timeLeft);
      }
    }

    private void HandleRelocationCompleted(int spawnPointId)
    {
      if (worldMapController_.WorldMap == null)
      {
        return;
      }
      Buttons.widget.gameObject.SetActive(false);
      if (worldMapController_.WorldMap.Visible)
      {
        worldMapController_.ToggleWorldMap();
      }
    }
  }
}
