/*
 * Tracks every loot of the location and sends the player's interactions with them to the right
 * place. SpawnLoot lists a loot and subscribes to its Changed. A loot without a map object also
 * gets a bare placeholder object, so the keys of views_ are exactly the drops that the Activate
 * handler searches. DestroyLoot undoes both steps and closes the window if it shows that loot.
 * Loot changes and window takes both pass through InvokeLootChanged, which raises LootChanged and
 * then refreshes the window. The window is created on first use and reused after that.
 */
using System;
using System.Collections.Generic;
using InteractiveInputModule;
using InteractiveObjectDetectorModule;
using PlayerModule.MyPlayer;
using UnityEngine;
using Object = UnityEngine.Object;

namespace LootModule
{
    /// <summary>
    /// The loots of the location: a drop lies as a blank placeholder at its place, a chest's loot
    /// stays with its map object. Opening a loot shows the loot pack window, whose takes go out as
    /// LootChanged (MyPlayerTaken); opening a private chest is handed on as PrivChestLootInteracted.
    /// The player's Activate opens the nearest drop within the interaction distance.
    /// </summary>
    public class LootManager : SharedObject
    {
        /// <summary>
        /// Holds every spawned loot, chests and drops alike, in spawn order; views_ holds only the
        /// drops.
        /// </summary>
        private readonly List<LootModel> loots_ = new List<LootModel>();
        private readonly Dictionary<LootModel, GameObject> views_ = new Dictionary<LootModel, GameObject>();
        /// <summary>
        /// Created on the first show and reused afterwards, so Taken is subscribed only once.
        /// </summary>
        private LootPackWindow window_;
        private InteractiveInputModel inputModel_;
        private MyPlayerModel myPlayerModel_;

        public event Action<LootEventArgs> LootChanged;
        public event Action<int> PrivChestLootInteracted;

        public List<LootModel> Loots
        {
            get { return loots_; }
        }

        public override void Init()
        {
            GetSharedObject(out inputModel_);
            GetSharedObject(out myPlayerModel_);
            inputModel_.InputActionChanged.Subscribe(HandleInputActionChanged);
        }

        public override void Dispose()
        {
            inputModel_?.InputActionChanged.Unsubscribe(HandleInputActionChanged);
            // Iterates over a copy because DestroyLoot removes from loots_, and changing a list
            // while a foreach runs over it throws.
            foreach (LootModel loot in loots_.ToArray())
            {
                DestroyLoot(loot);
            }
            window_?.Dispose();
        }

        public void SpawnLoot(LootModel loot)
        {
            loots_.Add(loot);
            // Each call adds and subscribes again; nothing checks whether the model is already
            // listed.
            loot.Changed += InvokeLootChanged;
            // A mapObjectId of zero or less marks a drop. Only drops get a placeholder, so only
            // drops can be reached through Activate.
            if (loot.mapObjectId <= 0)
            {
                // For example, onlineId 42 gives an object named "Loot42"; it has nothing on it
                // but its transform.
                var view = new GameObject("Loot" + loot.onlineId);
                view.transform.position = loot.spawnPosition;
                views_[loot] = view;
            }
        }

        public void DestroyLoot(LootModel loot)
        {
            loots_.Remove(loot);
            loot.Changed -= InvokeLootChanged;
            GameObject view;
            if (views_.TryGetValue(loot, out view))
            {
                views_.Remove(loot);
                Object.Destroy(view);
            }
            // Closes the window so that it never keeps showing a loot that is no longer tracked.
            if (window_ != null && window_.Loot == loot)
            {
                window_.Close();
            }
        }

        public bool TryGetLootItem(int onlineId, LootType type, out LootItemModel item)
        {
            // Scans only loots of the given type, in spawn order. If two such loots hold the same
            // item onlineId, the earlier one wins.
            foreach (LootModel loot in loots_)
            {
                if (loot.type == type)
                {
                    item = loot.items.Find(one => one.onlineId == onlineId);
                    if (item != null)
                    {
                        return true;
                    }
                }
            }
            item = null;
            return false;
        }

        /// <summary>
        /// Opening a loot: a chest's is handed on, any other's window shown.
        /// </summary>
        public void Interact(LootInteractionArgs args)
        {
            if (args.chest)
            {
                // For a chest only mapObjectId is passed on, and args.model is ignored.
                PrivChestLootInteracted.SafeInvoke(args.mapObjectId);
            }
            else
            {
                // The model is shown as given, even when it holds no items.
                ShowLootPackWindow(args.model);
            }
        }

        /// <summary>
        /// Shows the window of the map object's loot; false when it has none with items.
        /// </summary>
        public bool ShowLootPackWindow(int mapObjectId)
        {
            // Picks the first loot in spawn order that has this id and still has items. Because
            // drops carry ids of zero or less, passing 0 can match a drop.
            LootModel loot = loots_.Find(one => one.mapObjectId == mapObjectId && !one.Empty);
            if (loot == null)
            {
                return false;
            }
            ShowLootPackWindow(loot);
            return true;
        }

        private void ShowLootPackWindow(LootModel loot)
        {
            if (window_ == null)
            {
                window_ = new LootPackWindow();
                window_.Taken += HandleTaken;
            }
            window_.Show(loot);
        }

        private void HandleInputActionChanged()
        {
            // Every action other than Activate is ignored; the handler reads the action currently
            // set on the model.
            if (inputModel_.InputAction != InputPlayerAction.Activate)
            {
                return;
            }
            // The limit starts at the interaction distance and shrinks to each closer drop. With a
            // limit of 3 and drops at 2.5 and then 1.0, the drop at 1.0 is chosen; a drop at 3.5
            // is never chosen. On a tie, the later key wins.
            float distance = InteractiveObjectDetectorContentMap.InteractiveObjectDetector.interactionDistance3D;
            LootModel nearest = null;
            foreach (LootModel drop in views_.Keys)
            {
                // Measures from the drop's spawnPosition, not from its placeholder's transform.
                float dropDistance = Vector3.Distance(drop.spawnPosition, myPlayerModel_.model.Position);
                if (dropDistance <= distance)
                {
                    distance = dropDistance;
                    nearest = drop;
                }
            }
            if (nearest != null)
            {
                Interact(new LootInteractionArgs { model = nearest });
            }
        }

        private void HandleTaken(LootModel loot, LootItemModel[] items)
        {
            // Only reports the take; removing the items is left to the LootChanged listeners.
            InvokeLootChanged(new LootEventArgs { type = LootEventType.MyPlayerTaken, model = loot, items = items });
        }

        private void InvokeLootChanged(LootEventArgs args)
        {
            // Listeners run before the refresh, so any change they make to the items shows at
            // once.
            LootChanged.SafeInvoke(args);
            if (window_ != null && window_.Loot == args.model)
            {
                window_.Refresh();
            }
        }
    }
}
