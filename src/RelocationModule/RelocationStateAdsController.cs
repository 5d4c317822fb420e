namespace RelocationModule
{
  /// <summary>
  /// The ads of the relocation state; this build has no ad service, so none is shown during a trip.
  /// </summary>
  public class RelocationStateAdsController : SharedObject
  {
  }
}
