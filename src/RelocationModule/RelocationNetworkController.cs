/*
 * Sends relocation commands to the server and routes the replies back. It subscribes to
 * RelocationController.SendMove and forwards move and continue-by-car replies to that controller.
 * It raises SpawnPointUnlocked when an open-spawn-point request returns.
 */
namespace RelocationModule
{
  using System.Collections.Generic;
  using Online;
  using RemoteData;
  using System;
  using UnityEngine;

  public class RelocationNetworkController: SwitchableOnlineMessengerApi
	{
    public event Action<int> SpawnPointUnlocked;

    private RelocationController relocationController_;
    /// <summary>
    /// Spawn point ids with an open request in flight; repeat requests for them are dropped until
    /// the reply removes them.
    /// </summary>
    private List<int> queuedSpawns_;

    /// <summary>
    /// Blocks a second continue-by-car request while one is pending; cleared when the reply
    /// arrives.
    /// </summary>
    private bool waitingForContinueMoveByCarResponce_;


	  public override void Init()
	  {
	    queuedSpawns_ = new List<int>();

	    GetSharedObject(out relocationController_);

	    relocationController_.SendMove += SendMove;
	  }

    public void SendMaintenanceCheck()
    {
      var cmd = new MaintenanceCommand();

      Send(cmd);
    }

    public void SendMove(RelocationMoveArgs args)
	  {
	    var cmd = new MoveCommand(
	      args.mapId, args.spawnPointId, args.distance,
	      args.byCar ? 1 : 0, args.fromX, args.fromY);

	    Send<MoveResponse>(cmd, HandleMove);
	  }

    private void HandleMove(MoveResponse responce)
    {
      // A reply without a location is ignored, so StartingRelocation stays set and IsRelocating is
      // unchanged.
      if (responce != null && responce.location != null)
      {
        relocationController_.HandleMoveResponce();
      }
    }

    public void SendContinueMoveByCar()
    {
      if (waitingForContinueMoveByCarResponce_)
        return;

      waitingForContinueMoveByCarResponce_ = true;

      Send<ContinueMoveByCarResponse>(new ContinueMoveByCarCommand(), HandleContinueMoveByCar);
    }

    private void HandleContinueMoveByCar(ContinueMoveByCarResponse responce)
    {
      if (responce.location != null)
      {
        relocationController_.HandleContinueMoveByCarResponce(responce.location);
      }

      waitingForContinueMoveByCarResponce_ = false;
    }

    public void SendBuyFuel(int fuelAmount)
    {
      var cmd = new BuyFuelCommand(fuelAmount);

      Send(cmd);
    }

    public void SendOpenSpawnPoint(int mapId, int spawnPointId)
    {
      for (int i = 0; i < queuedSpawns_.Count; ++i)
      {
        if (queuedSpawns_[i] == spawnPointId)
          return;
      }

      queuedSpawns_.Add(spawnPointId);

      var cmd = new OpenSpawnPointCommand(mapId, spawnPointId);
      
      // The reply's content is not read; the callback uses only the captured spawn point id.
      Send(cmd, r => HandleOpenSpawnPoint(spawnPointId));
    }

    private void HandleOpenSpawnPoint(int spawnPointId)
    {
      SpawnPointUnlocked.SafeInvoke(spawnPointId);

      queuedSpawns_.Remove(spawnPointId);
    }

    public override void Dispose()
    {
      relocationController_.SendMove -= SendMove;
    }
  }
}
