/*
 * Drives a move between map spawn points. StartRelocation looks up the target spawn point and its
 * map, fills the move details and raises SendMove, which the network controller turns into a
 * server command. The server's reply comes back through HandleMoveResponce and sets IsRelocating.
 * Each change of IsRelocating either raises RelocationStarting or, when it becomes false, resolves
 * the destination spawn point and raises RelocationCompleted. Server synchronization and
 * continue-by-car replies both go through SetLocationDetails, which rebuilds the model from a
 * LocationMessage. The per-second tick updates the time left only after synchronization.
 */
namespace RelocationModule
{
  using ReactivePrimitives;
  using SolleTo.Infrastructure;
  using MapsModule;
  using NotificationsModule;
  using Online;
  using RemoteData;
  using System;
  using UnityEngine;
  using WorldMapModule;

  public class RelocationController : SharedObject, IRelocation
  {
    public event Action<RelocationMoveArgs> SendMove;
    public event Action<int> RelocationCompleted;
    public event Action RelocationStarting;

    private RelocationModel relocationModel_;
    private TimeManager timeManager_;
    private RelocationSyncModel syncModel_;

    /// <summary>
    /// Set by HandleSynchronized; until then, ticks and focus changes leave the model's timing
    /// alone.
    /// </summary>
    private bool syncronized_;
    /// <summary>
    /// Set by OnApplicationFocus and cleared by the next tick once it has reapplied HandleOnFocus.
    /// </summary>
    private bool focused_;

    public override void OnDataLoaded()
    {
      GetSharedObject(out relocationModel_);
      GetSharedObject(out timeManager_);

      SyncModelsManager.Get(out syncModel_);

      UnityEvent.IsPlayingChanged += OnApplicationFocus;
      timeManager_.EachSecondTick += OnEachSecondTick;
      relocationModel_.IsRelocatingChanged += HandleIsRelocatingChanged;
      syncModel_.Synchronized += HandleSynchronized;
    }

    public void StartRelocation(MapRelocationType mapRelocationType)
    {
      relocationModel_.mapRelocationType = mapRelocationType;

      MapSpawnPointsEntries mapSpawnPoint;
      MapsEntries mapEntry;

      // Both lookups must succeed, because the spawn point supplies the map id. A miss in either
      // table reports an assert and sends nothing.
      if (MapsModuleContentMap.MapSpawnPoints.TryGetValue(relocationModel_.RelocateTo.map_spawn_point_id, out mapSpawnPoint) &&
          MapsModuleContentMap.Maps.TryGetValue(mapSpawnPoint.map_id, out mapEntry))
      {
        Log.Info("RelocationModule: goto map:{0} point:{1}", mapEntry.id, relocationModel_.RelocateTo.map_spawn_point_id);

        // Fills byCar, the start time and the teleport timing before the args are built, so for
        // Teleport moves distanceToTravel below already holds the teleport distance.
        SetMoveDetails();

        var moveArgs = new RelocationMoveArgs
          (
          mapEntry.id,
          mapSpawnPoint.id,
          relocationModel_.distanceToTravel,
          relocationModel_.byCar,
          relocationModel_.RelocateFromVector.x,
          relocationModel_.RelocateFromVector.y
          );

        // Instant moves never set StartingRelocation, and HandleMoveResponce returns early for
        // them, so this path leaves IsRelocating untouched for Instant.
        if (mapRelocationType != MapRelocationType.Instant)
        {
          relocationModel_.StartingRelocation = true;
        }

        SendMove.SafeInvoke(moveArgs);
      }
      else
      {
        Exc.Report(ExceptionType.Assert);
      }
    }

    public void HandleMoveResponce()
    {
      if (relocationModel_.mapRelocationType == MapRelocationType.Instant)
        return;

      // Set again so the start timestamp is taken when the reply arrives, not when the request was
      // sent.
      SetMoveDetails();

      relocationModel_.IsRelocating  = true;
      relocationModel_.StartingRelocation = false;
    }

    private void SetMoveDetails()
    {
      // The third argument occupies the slot that SetLocationDetails fills with
      // location.distanceTraveled; a freshly started move passes 0.
      relocationModel_.SetCurrentDetails
        (
          relocationModel_.mapRelocationType == MapRelocationType.ByCar,
          timeManager_.CurrentTimestamp,
          0
        );

      TrySetTeleportingDetails();
    }

    private void TrySetTeleportingDetails()
    {
      // Teleport lasts 3 seconds: endTime is now plus 3, and the distance is 3 times the on-foot
      // speed, so a speed of 5 gives 15.
      const int teleportingDuration = 3;

      if (relocationModel_.mapRelocationType == MapRelocationType.Teleport)
      {
        relocationModel_.endTime = timeManager_.CurrentTimestamp + teleportingDuration;
        relocationModel_.distanceToTravel = teleportingDuration * WorldMapContentMap.WorldMapSettings.onFootSpeed;
      }
    }

    private void OnEachSecondTick()
    {
      if (focused_)
      {
        // Runs once per focus event, then clears the flag so later ticks do not repeat it.
        relocationModel_.HandleOnFocus(timeManager_.CurrentTimestamp);
        focused_ = false;
      }

      if (syncronized_)
      {
        relocationModel_.UpdateTimeLeft(timeManager_.CurrentTimestamp);
      }
    }

    public void OnApplicationFocus()
    {
      if (syncronized_)
      {
        focused_ = true;

        // HandleOnFocus is also queued through OnNextUpdate, in addition to the flag handled by
        // the tick.
        UnityEvent.OnNextUpdate(() => relocationModel_.HandleOnFocus(timeManager_.CurrentTimestamp), 1);
      }
    }


    private void HandleIsRelocatingChanged()
    {
      // True comes from HandleMoveResponce or from a synced location whose mapId is 0.
      if (relocationModel_.IsRelocating == true)
      {
        RelocationStarting.SafeInvoke();
      }
      else
      {
        // The destination is resolved in order: the model's RelocateTo, then the synced
        // toSpawnPointId, then a spawn point derived from the synced mapId. Each failed branch
        // reports an assert or logs an error.
        if (relocationModel_.RelocateTo != null)
        {
          MapSpawnPointsEntries mapSpawnPoint;
          MapsModuleContentMap.MapSpawnPoints.TryGetValue(relocationModel_.RelocateTo.map_spawn_point_id, out mapSpawnPoint);

          if (mapSpawnPoint != null)
          {
            // set data for LocationController
            MapUtils.AssignLocationDataBySpawnPoint(relocationModel_.RelocateTo.map_spawn_point_id);

            // set gameState
            var gameModel = Shared.Get<GameModel>();
            // Clears the flag that RelocationCurrentController set, then picks the next game state
            // from the map just assigned.
            gameModel.relocation.Value = false;
            MapUtils.SetNextGameStateByMap();

            RelocationCompleted.SafeInvoke(relocationModel_.RelocateTo.map_spawn_point_id);
          }
          else
          {
            Exc.Report(ExceptionType.Assert);
          }
        }
        else if (syncModel_.Location != null)
        {
          if (syncModel_.Location.toSpawnPointId > 0)
          {
            RelocationCompleted.SafeInvoke(syncModel_.Location.toSpawnPointId);
          }
          else
          {
            int spawnPointId;

            if (MapUtils.TryGetSpawnPoint(syncModel_.Location.mapId, out spawnPointId))
            {
              RelocationCompleted.SafeInvoke(spawnPointId);
            }
            else
            {
              Exc.Report(ExceptionType.Assert);
            }
          }
        }
        else
        {
          Log.Error("Nowhere to relocate to");
        }

        // Reset after every completion branch, including failures, so the next StartRelocation
        // sets it afresh.
        relocationModel_.mapRelocationType = MapRelocationType.None;
      }

      // Refreshes the time left and the notification immediately rather than on the next tick.
      OnEachSecondTick();
      UpdateNotification();
    }

    private void UpdateNotification()
    {
      INotifications notifications;

      if (!Shared.TryGet(out notifications))
      {
        return;
      }

      // A notification is kept only while relocating with time left; in every other case any
      // pending one is cancelled.
      if (relocationModel_.IsRelocating == true && relocationModel_.timeLeft > 0)
      {
        notifications.SetRelocationCompletedNotification(relocationModel_.timeLeft);
      }
      else
      {
        notifications.CancelRelocationCompletedNotification();
      }
    }

    public void HandleContinueMoveByCarResponce(LocationMessage location)
    {
      SetLocationDetails(location);
    }

    private void HandleSynchronized()
    {
      syncronized_ = true;
      SetLocationDetails(syncModel_.Location);
    }

    private void SetLocationDetails(LocationMessage location)
    {
      if (location != null)
      {
        // A mapId of 0 means the player is between maps; any other value is the map they are in.
        var isRelocating = location.mapId == 0;

        if (isRelocating)
        {
          var fromVector = new Vector2(location.fromX, location.fromY);

          relocationModel_.SetDestinations
          (
            fromVector,
            WorldMapUtils.GetMapObjectBySpawnPoint(location.toSpawnPointId)
          );

          relocationModel_.SetCurrentDetails
          (
            location.byCar == 1,
            timeManager_.CurrentTimestamp,
            location.distanceTraveled
          );

          // mapRelocationType is not read from the message, so this applies only if the model's
          // type is already Teleport.
          TrySetTeleportingDetails();

          Log.Info("RelocationModule: Player is relocating:" + location.distanceTraveled);
        }
        else
        {
          Log.Info("RelocationModule: Player now in {0}", location.mapId);
        }

        relocationModel_.IsRelocating = isRelocating;
      }

      OnEachSecondTick();
      UpdateNotification();
    }

    public override void Dispose()
    {
      UnityEvent.IsPlayingChanged -= OnApplicationFocus;

      // The null checks cover disposal before OnDataLoaded has fetched these objects.
      if (timeManager_ != null)
      {
        timeManager_.EachSecondTick -= OnEachSecondTick;
      }

      if (relocationModel_ != null)
      {
        relocationModel_.IsRelocatingChanged -= HandleIsRelocatingChanged;
      }

      if (syncModel_ != null)
      {
        syncModel_.Synchronized -= HandleSynchronized;
      }
    }
  }
}
