/*
 * Reads each world map setting by its key, falling back to the given default, then lets the base
 * class finish reading.
 */
using ContentSettingsModule;

namespace WorldMapModule
{
    /// <summary>
    /// World map settings: the lock, travel speeds, the car's fuel use and the default link length.
    /// </summary>
    public class WorldMapSettingsEntry : SettingsItem
    {
        public int worldMap_Locked;
        public float carSpeed;
        public float onFootSpeed;
        public float carFuelConsumption;
        public float carFuelConsumptionConst;
        public int spawnPointsLinkDefaultDistance;

        public override void Deserialize()
        {
            worldMap_Locked = TryGetInt("worldMap_Locked", 0);
            // The speeds fall back to 1 rather than 0 because GetTravelDuration divides distance
            // by them: a distance of 10 at speed 1 takes 10, while a speed of 0 would give
            // infinity.
            carSpeed = TryGetFloat("carSpeed", 1f);
            onFootSpeed = TryGetFloat("onFootSpeed", 1f);
            carFuelConsumption = TryGetFloat("carFuelConsumption", 0f);
            carFuelConsumptionConst = TryGetFloat("carFuelConsumptionConst", 0f);
            spawnPointsLinkDefaultDistance = TryGetInt("spawnPointsLinkDefaultDistance", 0);
            base.Deserialize();
        }
    }
}
