using System;
using MapsModule;
using PlayerModule.MyPlayer;

namespace PvpMapSelectionModule
{
    /// <summary>
    /// Where the player goes from a match: a map of the content, or story mode (the first map with
    /// no PvP mode setting), by the appointment the relocation reads.
    /// </summary>
    public class PvpMapSelectionController : SharedObject
    {
        public bool TryGoToMap(int mapId, Action callback)
        {
            if (!MapsModuleContentMap.Maps.ContainsKey(mapId))
                return false;
            GetSharedObject<MyPlayerAppointmentModel>().locationByAppointment = mapId;
            callback.SafeInvoke();
            return true;
        }

        public void GoToStoryMode()
        {
            foreach (var map in MapsModuleContentMap.Maps.Values)
            {
                if (map.ModeSettingId == 0)
                {
                    TryGoToMap(map.id, null);
                    return;
                }
            }
        }
    }
}
