namespace RelocationModule
{
  using SolleTo.Sounds;
  using SoundsModule;

  /// <summary>
  /// Plays the arrival sound when a trip ends while a location is loaded.
  /// </summary>
  public class RelocationCompleteSoundController : SharedObject
  {
    private IRelocation relocation_;

    public override void OnDataLoaded()
    {
      GetSharedObject(out relocation_);
      relocation_.RelocationCompleted += HandleRelocationCompleted;
    }

    private void HandleRelocationCompleted(int spawnPointId)
    {
      SoundProvider.PlaySingleSound2D(SoundsContentMap.SoundSettings.relocationComplete);
    }

    public override void Dispose()
    {
      if (relocation_ != null)
      {
        relocation_.RelocationCompleted -= HandleRelocationCompleted;
      }
    }
  }
}
