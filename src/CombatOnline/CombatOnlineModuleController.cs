/*
 * Registers a layer's combat services and picks either the HTTP or the TCP/IP stack. Both stacks
 * bind IAmmoOnline, which HttpCombatManager and NetworkCombatManager fetch in Init.
 */
using Combat;

namespace CombatOnline {
    public class CombatOnlineModuleController {

        public static void InitModulePermanent(int layer) {
            Shared.Add<WeaponScatterController>(layer);
        }

        public static void InitModule(int layer, bool http=false) {
            Shared.Add<CombatInteraction>(layer);
            Shared.Add<CombatRaycastManager>(layer);
            Shared.Add<ProjectileCombatInteraction>(layer);
            // Only the non-HTTP branch registers an IPvpOnline alias. In the HTTP branch,
            // HttpPvpOnline fills only IAmmoOnline.
            if (http) {
                Shared.Add<HttpCombatManager>(layer);
                Shared.AddAlias<HttpPvpOnline, IAmmoOnline>(layer);
            } else {
                Shared.AddAlias<AmmoOnline, IAmmoOnline>(layer);
                Shared.AddAlias<TcpIpPvpOnline, IPvpOnline>(layer);
                Shared.Add<NetworkCombatManager>(layer);
            }
        }
	}
}
