/*
 * Indexes the loaded map's mobs grid by cell position and answers cell lookups, including sampling
 * the cells along a line. OnDataLoaded resolves the location model, grid model and grid manager,
 * fetches the grid for the map id and copies its cells into a dictionary keyed by position.
 * GetCellAt converts a world position to a grid cell through the model before the lookup, and
 * FindCellsOnLine calls GetCellAt once per step.
 */
using System.Collections.Generic;
using RemoteData;
using UnityEngine;

namespace MobsGridModule
{
    public class MobsGridController : SharedObject
    {
        private LocationModel locationModel_;
        private MobsGridModel model_;
        private MobsGridManager mobsGridManager_;
        private MobsGridMessage grid_;
        private Dictionary<Vector3, MobsGridCellMessage> cells_;

        public MobsGridController() {}

        public override void OnDataLoaded()
        {
            GetSharedObject(out locationModel_);
            GetSharedObject(out model_);
            GetSharedObject(out mobsGridManager_);

            // The dictionary is created before the null check, so lookups on a map with no grid
            // return null instead of throwing.
            cells_ = new Dictionary<Vector3, MobsGridCellMessage>();
            grid_ = mobsGridManager_.GetGridForMap(locationModel_.MapId);
            if (grid_ == null)
            {
                Log.Warning($"No mobs grid found for map {locationModel_.MapId}");
            }
            else
            {
                // Dictionary.Add throws if two cells of the grid share a position.
                foreach (var message in grid_.cells)
                    cells_.Add(message.position.ToVector3(), message);
            }
        }

        public override void Dispose() {}

        public MobsGridCellMessage GetCellAt(Vector3 position)
        {
            MobsGridCellMessage msg = null;
            cells_.TryGetValue(model_.ToGridCell(position), out msg);
            return msg;
        }

        public List<MobsGridCellMessage> FindCellsOnLine(Vector3 from, Vector3 to)
        {
            List<MobsGridCellMessage> results = new List<MobsGridCellMessage>();
            MobsGridCellMessage cell = null;
            MobsGridCellMessage prevCell = null;
            float longitude = to.x - from.x;
            float latitude = to.z - from.z;
            
            // Steps one unit along x and takes z from the line equation. When to.x is not greater
            // than from.x the loop never runs, so there is no division by a zero longitude and the
            // list comes back empty. Example: from (0,0,0) to (3,0,6) samples (0,0,0), (1,0,2) and
            // (2,0,4).
            for (float lon = from.x; lon < to.x; lon++)
            {
                float lat = from.z + latitude * (lon - from.x) / longitude;
                Vector3 position = new Vector3(lon, 0, lat);
                cell = GetCellAt(position);
                // Only a repeat of the previous sample is dropped, so a cell that is reached again
                // after a different cell is added a second time.
                if (cell != prevCell && cell != null)
                {
                    prevCell = cell;
                    results.Add(cell);

                }
            }
            return results;
        }
    }
}
