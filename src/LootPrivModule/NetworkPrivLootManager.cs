/*
 * Keeps the client's private loot in step with the server and spawns it in the world through
 * LootManager. Two id-keyed tables hold state: drops, each tied to a map object with an expiry
 * time, and drop loot, whose items point at a drop id. Each sync from LootPrivSyncModel replaces
 * both tables, and replies relayed by PrivLootOnline patch them. Loot appears on three paths: mob
 * drops at a death point or at the player, loose loot at stored coordinates, and chest loot for
 * map objects. When the player takes loot, the ids go to the server, and the reply removes those
 * items and destroys any emptied models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolleTo;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using LootModule;
using MapsModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using RemoteDataModule;
using UnityEngine;

namespace LootPrivModule
{
    public class NetworkPrivLootManager : SharedObject
    {
        private PrivLootOnline privLootOnline_;
        private LootManager lootManager_;
        private MyPlayerModel myPlayerModel_;
        private CombatOnline.NetworkCombatManager httpCombatManager_;
        private LootPrivSyncModel privLootSyncModel_;
        private TimeManager timeManager_;

        /// <summary>
        /// Drops keyed by drop id. After a sync this is the sync model's own dictionary, so later
        /// merges here also change that model.
        /// </summary>
        private Dictionary<int, PrivDropItemMessage> dropItems_;
        /// <summary>
        /// Loot items keyed by item id, shared with the sync model in the same way. RemoveLootItems
        /// deletes from it, so removals also reach the sync model.
        /// </summary>
        private Dictionary<int, PrivLootItemMessage> dropLootItems_;

        /// <summary>
        /// Set on the first sync and never cleared. Until then TryCreateMapObjectLoot sends no
        /// requests.
        /// </summary>
        private bool synchronized_;

        public override void Init()
        {
            dropItems_ = new Dictionary<int, PrivDropItemMessage>();
            dropLootItems_ = new Dictionary<int, PrivLootItemMessage>();

            GetSharedObject(out timeManager_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out lootManager_);
            GetSharedObject(out privLootOnline_);
            // Over HTTP there is none, and a mob's drop falls at the player.
            TryGetSharedObject(out httpCombatManager_);

            privLootOnline_.PrivDropCreateReceived += HandlePrivDropCreateReceived;
            privLootOnline_.PrivLootTakeReceived += HandlePrivLootTakeReceived;
            privLootOnline_.PrivMapObjectLootCreateReceived += HandleMapObjectLootCreate;
            privLootOnline_.PrivMapObjectLootTakeReceived += HandleMapObjectLootTake;
            lootManager_.LootChanged += HandleMyPlayerTakeLoot;
            lootManager_.PrivChestLootInteracted += HandlePrivChestLootInteracted;

            SyncModelsManager.Get(out privLootSyncModel_);
            privLootSyncModel_.Synchronized += HandleSynchronized;
            // The sync that named the location came before this manager: its state is taken now.
            HandleSynchronized();
        }

        /// <summary>
        /// If the chest's loot window cannot be shown, this asks the server to create the chest
        /// loot and to open the window when the reply arrives.
        /// </summary>
        private void HandlePrivChestLootInteracted(int mapObjectId)
        {
            if (!lootManager_.ShowLootPackWindow(mapObjectId))
            {
                TryCreateMapObjectLoot(mapObjectId, true);
            }
        }

        /// <summary>
        /// Merges the reply's drop and items into the tables, replacing any entry with the same id.
        /// It then spawns that object's chest loot and, if the request asked for it, opens the
        /// window. A null drop or list leaves that table as it was.
        /// </summary>
        private void HandleMapObjectLootCreate(PrivMapObjectLootCreateResponse responce, int mapObjectId, bool openWindow)
        {
            if (responce.drop != null)
            {
                if (dropItems_.ContainsKey(responce.drop.id))
                    dropItems_[responce.drop.id] = responce.drop;
                else
                    dropItems_.Add(responce.drop.id, responce.drop);
            }

            if (responce.lootList != null)
                foreach (var loot in responce.lootList)
                {
                    if (dropLootItems_.ContainsKey(loot.id))
                        dropLootItems_[loot.id] = loot;
                    else
                        dropLootItems_.Add(loot.id, loot);
                }

            SpawnMapObjectLoot(mapObjectId);

            if (openWindow)
            {
                lootManager_.ShowLootPackWindow(mapObjectId);
            }
        }

        /// <summary>
        /// Collects every stored item whose dropId equals the object's current valid drop and
        /// spawns them as one chest loot at the origin. Example: with drop 7 valid and items whose
        /// dropId is 7, 7 and 9, one loot holding two items is spawned. Nothing spawns when no drop
        /// is valid or no item points at it.
        /// </summary>
        private void SpawnMapObjectLoot(int mapObjectId)
        {
            int gotDropId = CheckGotDrop(mapObjectId);
            if (gotDropId > 0)
            {
                var lootListlist = new List<PrivLootItemMessage>();

                foreach (PrivLootItemMessage loot in dropLootItems_.Values)
                {
                    if (loot.dropId.HasValue && loot.dropId.Value == gotDropId)
                        lootListlist.Add(loot);
                }

                if (lootListlist.Count > 0)
                {
                    SpawnLoot(lootListlist.ToArray(), Vector3.zero, gotDropId, mapObjectId);
                }
            }
        }

        /// <summary>
        /// Sends a create request only after the first sync, and only when the object has no valid
        /// drop. PrivLootOnline also ignores a repeat for an object whose request is still pending.
        /// </summary>
        public void TryCreateMapObjectLoot(int mapObjectId, bool openWindow = false)
        {
            if (!synchronized_)
                return;

            int gotDropId = CheckGotDrop(mapObjectId);
            if (gotDropId <= 0)
            {
                privLootOnline_.SendMapObjectLootCreate(mapObjectId, openWindow);
            }
        }

        /// <summary>
        /// Returns the id of the first drop for this map object that is still valid, or -1. A drop
        /// is valid when the object never respawns (RespawnTime 0) or its dtime has not yet passed.
        /// Example: dtime 1000 and current time 999 gives valid; at 1001 it has expired. Ids of
        /// zero or less, or objects missing from MapsModuleContentMap, give -1.
        /// </summary>
        private int CheckGotDrop(int mapObjectId)
        {
            if (mapObjectId > 0 && MapsModuleContentMap.MapObjects.TryGetValue(mapObjectId, out MapObjectsEntries entry))
                foreach (PrivDropItemMessage drop in dropItems_.Values)
                {
                    if (mapObjectId == drop.mapObjectId)
                    {
                        if (entry.RespawnTime == 0 || drop.dtime >= timeManager_.CurrentTimestamp)
                            return drop.id;
                    }
                }

            return -1;
        }

        /// <summary>
        /// Builds one LootModel from all given items and hands it to LootManager. Each item keeps
        /// its server id as onlineId.
        /// </summary>
        public void SpawnLoot(PrivLootItemMessage[] lootList, Vector3 spawnPos, int dropId = -1, int mapObjectId = 0, bool voxelDrop = false)
        {
            // A positive mapObjectId wins over voxelDrop. Example: mapObjectId 5 with voxelDrop
            // true gives PrivChest, and mapObjectId 0 with voxelDrop false gives PrivDrop.
            LootType lootType = mapObjectId > 0
                ? LootType.PrivChest
                : voxelDrop
                    ? LootType.PrivVoxel
                    : LootType.PrivDrop;

            LootModel loot = new LootModel(dropId, lootType);
            loot.mapObjectId = mapObjectId;
            loot.spawnPosition = spawnPos;

            foreach (var item in lootList)
            {
                LootItemModel lootItem = new LootItemModel(loot, item.artikulId, item.count, item.wear)
                {
                    onlineId = item.id
                };

                loot.Add(lootItem);
            }

            lootManager_.SpawnLoot(loot);
        }

        /// <summary>
        /// Takes over the sync model's dictionaries, spawns chest loot for each drop tied to a map
        /// object, then rebuilds loose loot. Items with these ids that already exist as PrivDrop or
        /// PrivVoxel are removed, and their ids are also dropped from the drop-loot table. Each
        /// item is then spawned as its own loot at its coordinates.
        /// </summary>
        private void HandleSynchronized()
        {
            synchronized_ = true;

            // A null dictionary keeps the current table. Otherwise the table becomes the same
            // object as the sync model's dictionary, not a copy.
            if (privLootSyncModel_.PrivDrop != null) dropItems_ = privLootSyncModel_.PrivDrop;
            if (privLootSyncModel_.PrivDropLoot != null) dropLootItems_ = privLootSyncModel_.PrivDropLoot;

            foreach (PrivDropItemMessage drop in dropItems_.Values)
            {
                if (drop.mapObjectId > 0)
                    SpawnMapObjectLoot(drop.mapObjectId);
            }

            if (privLootSyncModel_.PrivLoot != null)
            {
                PrivLootItemMessage[] lootList = privLootSyncModel_.PrivLoot.DictionaryValuesToArray();

                RemoveLootItems(lootList, LootType.PrivDrop);
                RemoveLootItems(lootList, LootType.PrivVoxel);

                foreach (PrivLootItemMessage loot in lootList)
                {
                    // An item missing any coordinate was still removed above but is not spawned
                    // again.
                    if (loot.x.HasValue && loot.y.HasValue && loot.z.HasValue)
                    {
                        Vector3 spawnPos = new Vector3
                        {
                            x = (float)loot.x,
                            y = (float)loot.y,
                            z = (float)loot.z
                        };

                        PrivLootItemMessage[] list = { loot };

                        SpawnLoot(list, spawnPos);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to the local player's takes. PrivDrop and PrivVoxel ids go through
        /// SendLootTake. PrivChest ids go through SendMapObjectLootTake with the model's onlineId.
        /// This class removes the items only when the server's reply arrives.
        /// </summary>
        private void HandleMyPlayerTakeLoot(LootEventArgs args)
        {
            if (args.type == LootEventType.MyPlayerTaken)
                if (args.model.type == LootType.PrivDrop || args.model.type == LootType.PrivVoxel)
                {
                    int[] lootIds = args.model.GetSelectionIds(args);
                    privLootOnline_.SendLootTake(lootIds);
                }
                else if (args.model.type == LootType.PrivChest)
                {
                    int[] lootIds = args.model.GetSelectionIds(args);
                    privLootOnline_.SendMapObjectLootTake(lootIds, args.model.onlineId);
                }
        }

        /// <summary>
        /// A message with no loot list is ignored. Loot lands at the player's position unless the
        /// mob id is positive, a combat manager exists, and it returns a death point for that mob.
        /// </summary>
        private void HandlePrivDropCreateReceived(PrivDropCreateMessage privDropCreate)
        {
            if (privDropCreate.lootList == null)
                return;

            Vector3 spawnPos = myPlayerModel_.model.Position;
            if (privDropCreate.mapMobBehaviorId > 0 && httpCombatManager_ != null && httpCombatManager_.TryGetAndRemoveMobDeathPoint(privDropCreate.mapMobBehaviorId, out Vector3 pos))
            {
                spawnPos = pos;
            }

            SpawnLoot(privDropCreate.lootList, spawnPos);
        }

        /// <summary>
        /// The reply says nothing about type, so the taken ids are removed from both loose-loot
        /// types.
        /// </summary>
        private void HandlePrivLootTakeReceived(PrivLootTakeResponse responce)
        {
            RemoveLootItems(responce.lootList, LootType.PrivDrop);
            RemoveLootItems(responce.lootList, LootType.PrivVoxel);
        }

        private void HandleMapObjectLootTake(PrivMapObjectLootTakeResponse responce)
        {
            RemoveLootItems(responce.lootList, LootType.PrivChest);
        }

        /// <summary>
        /// For each id, deletes the entry from the drop-loot table and removes the matching item
        /// from its loot model with ChangedByServer. Parents are collected first, so a model that
        /// loses several items is checked only once. Example: ids 4 and 5 from one two-item model
        /// leave it empty, and it is destroyed once. A null list does nothing.
        /// </summary>
        private void RemoveLootItems(PrivLootItemMessage[] lootList, LootType lootType)
        {
            if (lootList != null)
            {
                List<LootModel> changedLootList = new List<LootModel>();
                foreach (PrivLootItemMessage loot in lootList)
                {
                    if (dropLootItems_.ContainsKey(loot.id))
                        dropLootItems_.Remove(loot.id);

                    if (lootManager_.TryGetLootItem(loot.id, lootType, out LootItemModel lootItem))
                    {
                        if (!changedLootList.Contains(lootItem.parent))
                            changedLootList.Add(lootItem.parent);
                        lootItem.parent.RemoveItemHard(lootItem, LootEventType.ChangedByServer);
                    }
                }

                foreach (LootModel changedLoot in changedLootList)
                {
                    if (changedLoot.Empty)
                        lootManager_.DestroyLoot(changedLoot);
                }
            }
        }

        /// <summary>
        /// Removes every handler that Init added.
        /// </summary>
        public override void Dispose()
        {
            if (privLootOnline_ != null)
            {
                privLootOnline_.PrivDropCreateReceived -= HandlePrivDropCreateReceived;
                privLootOnline_.PrivLootTakeReceived -= HandlePrivLootTakeReceived;
                privLootOnline_.PrivMapObjectLootCreateReceived -= HandleMapObjectLootCreate;
                privLootOnline_.PrivMapObjectLootTakeReceived -= HandleMapObjectLootTake;
                lootManager_.LootChanged -= HandleMyPlayerTakeLoot;
                lootManager_.PrivChestLootInteracted -= HandlePrivChestLootInteracted;
                privLootSyncModel_.Synchronized -= HandleSynchronized;
            }
        }
    }
}
