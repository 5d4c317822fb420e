/*
 * Static helpers for requirement logic. Two of them read the player's position and current map id
 * from shared objects. The other four walk mobs and call a callback synchronously for each match.
 * The walk covers either the live entities in MobEntitiesHolder or a map's content definition,
 * filtered by mob id or group id. A null callback ends the call before any work.
 */
using System;
using System.Collections.Generic;
using MapsModule;
using MobsModule.Content;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;
using UnityEngine;

namespace MobsModule
{
    public class MobRequirementUtils
    {
        public static Vector3 GetPlayerPosition()
        {
            MyPlayerModel myPlayer;
            Shared.Get(out myPlayer);
            return myPlayer.model.Position;
        }
        
        public static int GetCurrentMap()
        {
            LocationModel locationModel;
            Shared.Get(out locationModel);
            return locationModel.MapId;
        }
        
        public static void ForeachActiveMobs(int mobId, Action<MobEntity> iterator)
        {
            if(iterator == null)
            {
                return;
            }

            MobEntitiesHolder resource;
            Shared.Get(out resource);
            List<MobEntity> entities = resource.EntitiesList;
            // Count is read once, so a callback must not shrink EntitiesList while the loop runs.
            for(int i = 0, count = entities.Count; i < count; i++)
            {
                MobEntity entity = entities[i];
                if(entity == null)
                    continue;
                // A mobId of zero or less is a wildcard. Every non-null entity is passed, for
                // example with mobId 0.
                if(mobId > 0 && entity.MobEntries.id != mobId)
                    continue;
                iterator(entity);
            }
        }
		
        public static void ForeachActiveMobsInGroup(int groupId, Action<MobEntity> iterator)
        {
            if(iterator == null)
            {
                return;
            }

            MobEntitiesHolder resource;
            Shared.Get(out resource);
            List<MobEntity> entities = resource.EntitiesList;
            for(int i = 0, count = entities.Count; i < count; i++)
            {
                MobEntity entity = entities[i];
                if(entity == null)
                    continue;
                MobGroupsEntries[] mobGroups = entity.MobEntries.groups;
                if(mobGroups == null)
                    continue;
                // The loop does not stop at the first match. An entity whose groups array holds
                // the group id twice is passed to the iterator twice.
                for(int j = 0; j < mobGroups.Length; j++)
                {
                    MobGroupsEntries mobGroup = mobGroups[j];
                    if(mobGroup.id == groupId)
                    {
                        iterator(entity);
                    }
                }
            }
        }
        
        public static void ForeachMobsOnMap(int mapId, int mobId, Action<MapMobBehaviorsEntries> iterator)
        {
            if(iterator == null)
            {
                return;
            }

            MapsEntries mapEntries;
            // An unknown map id returns without calling the iterator.
            if(!MapsModuleContentMap.Maps.TryGetValue(mapId, out mapEntries))
            {
                return;
            }
            List<MapMobBehaviorsEntries> mobs = mapEntries.Mobs;
            for(int i = 0, count = mapEntries.Mobs.Count; i < count; i++)
            {
                MapMobBehaviorsEntries mob = mobs[i];
                // The same wildcard rule applies: mobId <= 0 passes every mob placement on the
                // map.
                if(mobId > 0 && mob.MapMob.mob_id != mobId)
                    continue;
                iterator(mob);
            }
        }
		
        public static void ForeachMobsOnMapInGroup(int mapId, int groupId, Action<MapMobBehaviorsEntries> iterator)
        {
            if(iterator == null)
            {
                // Unlike the other three walkers, this one logs an error for a null callback
                // before returning.
                Log.Error("Calling method with null callback. WTF are you trying to do?");
                return;
            }

            MapsEntries mapEntries;
            if(!MapsModuleContentMap.Maps.TryGetValue(mapId, out mapEntries))
            {
                return;
            }
            List<MapMobBehaviorsEntries> mobs = mapEntries.Mobs;
            for(int i = 0, count = mapEntries.Mobs.Count; i < count; i++)
            {
                MapMobBehaviorsEntries mob = mobs[i];
                // Group membership comes from the mob's content entry, not from a live entity.
                // Placements whose mob has no groups are skipped.
                MobGroupsEntries[] mobGroups = mob.Mob.groups;
                if(mobGroups == null)
                    continue;
                for(int j = 0; j < mobGroups.Length; j++)
                {
                    MobGroupsEntries mobGroup = mobGroups[j];
                    if(mobGroup.id == groupId)
                    {
                        iterator(mob);
                    }
                }
            }
        }
    }
}
