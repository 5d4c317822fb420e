namespace RelocationModule
{
  using System;
  using WorldMapModule;

  /// <summary>
  /// Travel between maps: starting a trip to the destination of the relocation model, and its start
  /// and end.
  /// </summary>
  public interface IRelocation : ISharedObject
  {
    /// <summary>
    /// Raised with the spawn point the player arrives at.
    /// </summary>
    event Action<int> RelocationCompleted;

    event Action RelocationStarting;

    void StartRelocation(MapRelocationType mapRelocationType);
  }
}
