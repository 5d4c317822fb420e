using System;
using Online;
using RemoteData;

namespace ShopModule.Online
{
    /// <summary>
    /// Asks the game server whether purchases may go on: OnMaintenanceChecked gets true unless the
    /// server is in maintenance.
    /// </summary>
    public class NetworkShopManager : SwitchableOnlineMessengerApi
    {
        public event Action<bool> OnMaintenanceChecked;

        public void CheckMaintenance()
        {
            Send<MaintenanceResponse>(new MaintenanceCommand(), response => OnMaintenanceChecked.SafeInvoke(response.maintenance == 0));
        }
    }
}
