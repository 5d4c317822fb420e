
/*
 * Registers the mob network services on a shared layer. The players manager is always added; the
 * TCP client alias and the mob state sender only when http is false.
 */
namespace MobsModule.Online
{
    public class MobsOnlineModuleController
    {
        public static void InitModule(int layer, bool http)
        {
            Shared.Add<NetworkMobsPlayersManager>(layer);
            
            if (!http)
            {
                Shared.AddAlias<MobsClientOnline, IMobsClientOnline>(layer);
                Shared.Add<TcpIpMobsOnlineJunkHeavy>(layer);
            }
        }
    }
}
