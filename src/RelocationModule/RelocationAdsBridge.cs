namespace RelocationModule
{
  /// <summary>
  /// Where an ad watched for a trip would be handed to the relocation; this build has no ad service,
  /// so no ad is ever offered.
  /// </summary>
  public class RelocationAdsBridge : SharedObject
  {
  }
}
