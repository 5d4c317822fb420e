/*
 * Data carrier that RelocationController fills and RelocationNetworkController copies into a
 * MoveCommand, turning byCar into 1 or 0.
 */
namespace RelocationModule
{
  public class RelocationMoveArgs
  {
    public int mapId;
    public int spawnPointId;
    public double distance;
    public bool byCar;
    public float fromX;
    public float fromY;

    public RelocationMoveArgs(int mapId, int spawnPointId, double distance, bool byCar, float fromX, float fromY)
    {
      this.mapId = mapId;
      this.spawnPointId = spawnPointId;
      this.distance = distance;
      this.byCar = byCar;
      this.fromX = fromX;
      this.fromY = fromY;
    }
  }
}
