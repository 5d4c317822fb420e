/*
 * Owns the finder object providers, the pathfinding cost table and a pool of finder objects. When
 * data is loaded it first builds the cost data from the artikul pathfinding content, then creates
 * one provider per finder object type. Providers are looked up by type id or by their own class,
 * and they take their finder objects from the shared pool.
 */
using System;
using System.Collections.Generic;

namespace ObjectsFinderModule
{
    public class ObjectsProviderManager : SharedObject
    {
        private readonly Dictionary<int, IFinderObjectsProvider> providersById_ = new Dictionary<int, IFinderObjectsProvider>();
        private readonly Dictionary<Type, IFinderObjectsProvider> providersByType_ = new Dictionary<Type, IFinderObjectsProvider>();
        private readonly CostData costData_ = new CostData();
        private readonly FastPool<FinderObject> objectsPool_ = new FastPool<FinderObject>(0);

        public CostData CostData { get { return costData_; } }

        public ObjectsProviderManager() {}

        public override void OnDataLoaded()
        {
            // The static artikul content dictionary must already be deserialized, or the loop in
            // FillCostData fails on a null dictionary.
            FillCostData();
            
            // Each provider is built with new(), so its constructor runs here, and any shared
            // objects it fetches must already be registered.
            Add<InitialFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.Initial);
            Add<WorldMapButtonFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.WorldMapButton);
            Add<WorldMapFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.WorldMapPoint);
            Add<StartLocationFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.StartLocation);
            Add<ShapeFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.Shape);
            Add<MapZoneFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.MapZone);
            Add<MobFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.Mob);
            Add<MobGroupFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.MobGroup);
            Add<ArtikulFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.Artikul);
            Add<BuildingFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.Building);
            Add<RadioButtonFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.RadioButton);
            Add<QuestDialogFinderObjectsProvider>(ObjectsFinderConstants.FinderObjectType.QuestDialog);
        }

        public void Add<T>(int id) where T : IFinderObjectsProvider, new()
        {
            var provider = new T();
            // Registering again under the same id or class replaces the earlier provider instead
            // of throwing.
            providersById_[id] = provider;
            providersByType_[typeof(T)] = provider;
        }

        public IFinderObjectsProvider Get(int id)
        {
            IFinderObjectsProvider provider;
            providersById_.TryGetValue(id, out provider);
            return provider;
        }

        /// <summary>
        /// The lookup uses the exact registered class. For example,
        /// Get&lt;MobFinderObjectsProvider&gt;() returns the Mob provider, not the group or
        /// quest-dialog providers that derive from it, and an unregistered class gives null.
        /// </summary>
        public T Get<T>() where T : IFinderObjectsProvider
        {
            IFinderObjectsProvider provider;
            providersByType_.TryGetValue(typeof(T), out provider);
            return (T)provider;
        }

        public FinderObject GetObjectFromPool(int objectType, int objectId)
        {
            // Every pooled object is reinitialized with the requested type and id before callers
            // set the remaining fields.
            var finderObject = objectsPool_.Get();
            finderObject.Reset(objectType, objectId);
            return finderObject;
        }

        public void ResetObjectPool()
        {
            objectsPool_.Reset();
        }

        private void FillCostData()
        {
            costData_.data = new DicList<int, CostObjectData>();
            foreach (Content.ArtikulPathfindingNodesEntries entry in ObjectsFinderModule.Content.ArtikulsPathfindingContentMap.ArtikulPathfindingNodes.Values)
            {
                var data = new CostObjectData();
                // Entries with the same id overwrite each other, so the last one read wins.
                costData_.data[entry.id] = data;
                data.id = entry.id;
                data.name = entry.title;
                data.value = entry.cost;
            }
            // Apply runs once, after all entries have been added.
            costData_.Apply();
        }
    }
}
