/*
 * Holds one map spawn point built from a MapSpawnPointsEntries record. The constructor turns the
 * entry's 1/0 flags into booleans and parses its ';'-separated position and rotation strings into
 * vectors. Opened raises OpenedChanged only when its value actually changes.
 */
using System;
using System.Collections.Generic;
using MapsModule;
using UnityEngine;

namespace WorldMapModule
{
    public class SpawnPointModel : IDisposable
    {
        public event Action OpenedChanged;
        public MapSpawnPointsEntries Entry { get; private set; }

        public bool Opened
        {
            get { return opened_; }
            set
            {
                if (opened_ != value)
                {
                    opened_ = value;

                    OpenedChanged.SafeInvoke();
                }
            }
        }

        /// <summary>
        /// This is true only after at least one requirement entry has been added to the list,
        /// because the constructor adds none.
        /// </summary>
        public bool GotRequirements => requirements.Count > 0;

        private bool opened_;
        public bool unlockAtApproach;
        public Vector3 position;
        public Vector3 rotation;
        public List<MapSpawnPointRequirementsEntries> requirements = new List<MapSpawnPointRequirementsEntries>();

        public SpawnPointModel(MapSpawnPointsEntries entry)
        {
            Entry = entry;
            // Any value other than 1 leaves the point closed.
            Opened = Entry.opened == 1;
            unlockAtApproach = Entry.unlock_at_approach == 1;
            position = Vector3Utils.SafeParse(entry.position, ';');
            rotation = Vector3Utils.SafeParse(entry.rotation, ';');
        }

        public void Dispose()
        {
        }
    }
}
