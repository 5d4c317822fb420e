using System;
using System.Collections.Generic;
using UnityEngine;

namespace LootModule
{
    /// <summary>
    /// A loot: its items, where it lies (a drop) or the map object that holds it (a chest), and the
    /// server's id of its drop. Changed fires when items go.
    /// </summary>
    public class LootModel
    {
        public readonly int onlineId;
        public readonly LootType type;
        public readonly List<LootItemModel> items = new List<LootItemModel>();
        public int mapObjectId;
        public Vector3 spawnPosition;

        public event Action<LootEventArgs> Changed;

        public LootModel(int onlineId, LootType type)
        {
            this.onlineId = onlineId;
            this.type = type;
        }

        public bool Empty
        {
            get { return items.Count == 0; }
        }

        public void Add(LootItemModel item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Takes the item out for good.
        /// </summary>
        public void RemoveItemHard(LootItemModel item, LootEventType type)
        {
            if (items.Remove(item))
            {
                Changed.SafeInvoke(new LootEventArgs { type = type, model = this, items = new[] { item } });
            }
        }

        /// <summary>
        /// The server's ids of the items of a change.
        /// </summary>
        public int[] GetSelectionIds(LootEventArgs args)
        {
            return Array.ConvertAll(args.items, item => item.onlineId);
        }
    }
}
