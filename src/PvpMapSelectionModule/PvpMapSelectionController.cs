using System;
using MapsModule;
using PlayerModule.MyPlayer;
using RelocationModule;
using WorldMapModule;

namespace PvpMapSelectionModule
{
    /// <summary>
    /// Where the player goes from a match, by an instant trip from the spawn point of the match to the
    /// first opened one of the map: a map of the content, or story mode (the map of the appointment
    /// where one is set, else the first map with no PvP mode setting).
    /// </summary>
    public class PvpMapSelectionController : SharedObject
    {
        public bool TryGoToMap(int mapId, Action callback)
        {
            int spawnPointId;
            if (!MapsModuleContentMap.Maps.ContainsKey(mapId) || !MapUtils.TryGetSpawnPoint(mapId, out spawnPointId))
                return false;
            var from = WorldMapUtils.GetMapObjectBySpawnPoint(GetSharedObject<LocationModel>().SpawnPointId);
            var to = WorldMapUtils.GetMapObjectBySpawnPoint(spawnPointId);
            if (from == null || to == null)
                return false;
            GetSharedObject<MyPlayerAppointmentModel>().locationByAppointment = mapId;
            GetSharedObject<RelocationModel>().SetDestinations(from.Position, to);
            GetSharedObject<IRelocation>().StartRelocation(MapRelocationType.Instant);
            callback.SafeInvoke();
            return true;
        }

        public void GoToStoryMode()
        {
            var appointment = GetSharedObject<MyPlayerAppointmentModel>().locationByAppointment;
            if (appointment > 0)
            {
                TryGoToMap(appointment, null);
                return;
            }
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
