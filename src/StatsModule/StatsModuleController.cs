/*
 * Registers the stats shared objects on the given layer and picks the online stats setup by
 * connection type.
 */
namespace StatsModule
{
    public class StatsModuleController
    {
        public static void InitModule(int layer, bool http)
        {
            // With http, only StatsOnlineController is added; otherwise TcpIpStatsOnline is added
            // before it.
            if (http)
            {
                InitIslandModule(layer);
            }
            else
            {
                InitPrimeModule(layer);
            }
        }

        public static void InitPrimeModule(int layer)
        {
            Shared.Add<TcpIpStatsOnline>(layer);
            Shared.Add<StatsOnlineController>(layer);
        }

        public static void InitIslandModule(int layer)
        {
            Shared.Add<StatsOnlineController>(layer);
        }

        /// <summary>
        /// StatsController is registered apart from either online setup.
        /// </summary>
        public static void InitPermanentModule(int layer)
        {
            Shared.Add<StatsController>(layer);
        }
    }
}
