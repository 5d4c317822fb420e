namespace WorldMapModule
{
    /// <summary>
    /// What the change-location choice shows: the goal's name, the fuel a car trip takes and the
    /// trip times by car and on foot.
    /// </summary>
    public class ChangeLocationOptions
    {
        public string locationName;
        public int fuelPrice;
        public int driveTime;
        public int walkTime;
    }
}
