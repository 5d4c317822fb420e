/*
 * Reacts to the relocation controller's starting event. If a prime exit controller is shared, it
 * requests the prime exit and sets relocation only once that exit completes. Otherwise it marks
 * the state completed and sets relocation at once.
 */
using PrimeModule;
using RelocationModule;
using ReactivePrimitives;

public class RelocationCurrentController : SharedObject
{
  private RelocationController relocationController_;

  private PrimeGameExitController primeGameExitController_;

  private GameModel gameModel_;

  public override void Init()
  {
    GetSharedObject(out gameModel_);
    GetSharedObject(out relocationController_);

    relocationController_.RelocationStarting += HandleRelocationStarting;
  }

  private void HandleRelocationStarting()
  {
    if (TrtGetSharedObject(out primeGameExitController_))
    {
      primeGameExitController_.ExitCompleted += OnPrimeExitCompleted;

      gameModel_.exitPrime.True();
    }
    else
    {
      gameModel_.stateCompleted.True();
      gameModel_.relocation.Value = true;
    }
  }

  private void OnPrimeExitCompleted()
  {
    // Unsubscribes first, so a later exit cannot set relocation again.
    primeGameExitController_.ExitCompleted -= OnPrimeExitCompleted;

    gameModel_.relocation.Value = true;
  }

  public override void Dispose()
  {
    relocationController_.RelocationStarting -= HandleRelocationStarting;
  }
}
