/*
 * Holds the persisted list of destroyed voxels with their destroy times, plus a clear-all flag,
 * and writes both back through PersistanceManager. Init copies the stored array into the editable
 * Spawns list. Each change then reaches storage through Save, which rebuilds the array from
 * Spawns, so the list is the working copy.
 */
using System;
using System.Collections.Generic;
using CraftyVoxelEngine;

namespace PrivVoxelsModule
{
    public class PrivVoxelsSpawnDataHolder : SharedObject
    {
        private VoxelsSpawnData voxelsSpawnData_;
        
        public bool ClearAllRequired
        {
            get
            {
                if (voxelsSpawnData_ != null)
                {
                    return voxelsSpawnData_.clearAfterRestore;
                }
                return false;
            }
        }

        public List<VoxelSpawnInfo> Spawns { get; set; }

        public override void Init()
        {
            Spawns = new List<VoxelSpawnInfo>();
            PersistanceManager.Get(out voxelsSpawnData_);
            // A stored version of 0 is saved at once, which stamps version 1.
            if (voxelsSpawnData_.version == 0)
            {
                Save();
            }

            if (voxelsSpawnData_.spawnInfos != null)
            {
                foreach (var item in voxelsSpawnData_.spawnInfos)
                {
                    Spawns.Add(item);
                }
            }
        }

        /// <summary>
        /// Setting the flag to true also drops all pending spawns, while false keeps them. Either
        /// way the change is saved.
        /// </summary>
        public void SetClearAfterRestored(bool clear)
        {
            voxelsSpawnData_.clearAfterRestore = clear;
            if (clear)
            {
                Spawns.Clear();
            }
            
            Save();
        }

        public void SetVoxelDestroyed(int voxelId, VoxelKey voxelKey, int destroyTime, bool save)
        {
            // Keeps at most one entry per key. A key found by VoxelKey.Equals has its entry
            // updated in place; any other key is appended as a new entry.
            for (int i = 0; i < Spawns.Count; i++)
            {
                var spawnInfo = Spawns[i];
                if (spawnInfo.voxelKey.Equals(voxelKey))
                {
                    spawnInfo.destroyTime = destroyTime;
                    spawnInfo.voxelId = voxelId;
                    if(save)
                        Save();
                    return;
                }
            }
            var info = new VoxelSpawnInfo();
            info.voxelId = voxelId;
            info.voxelKey = voxelKey;
            info.destroyTime = destroyTime;
            Spawns.Add(info);
            if(save)
                Save();
        }

        /// <summary>
        /// VoxelSpawnInfo has no equality override, so removal matches by reference and the
        /// argument must hold instances taken from Spawns. An empty argument skips the save.
        /// </summary>
        public void RemoveVoxelSpawns(List<VoxelSpawnInfo> spawns)
        {
            if (spawns.Count > 0)
            {
                foreach (var info in spawns)
                {
                    if (Spawns.Contains(info))
                    {
                        Spawns.Remove(info);
                    }
                }
                Save();
            }
        }

        /// <summary>
        /// Persists an array built from Spawns at this moment, so later list changes need another
        /// Save.
        /// </summary>
        public void Save()
        {
            voxelsSpawnData_.version = 1;
            voxelsSpawnData_.spawnInfos = Spawns.ToArray();
            PersistanceManager.Save(voxelsSpawnData_);
        }
    }
    
    [Serializable] public class VoxelsSpawnData
    {
        public int version;
        public bool clearAfterRestore;
        public VoxelSpawnInfo[] spawnInfos;
    }
    
    [Serializable] public class VoxelSpawnInfo
    {
        public int voxelId;
        public VoxelKey voxelKey;
        public int destroyTime;
    }
}
