/*
 * Keeps one array of layer values and a list of items per HUD id. Each Switch method writes one
 * layer through SwitchLayer, which recomputes the selected state. Only if that state changed does
 * it prune destroyed items, set every item's active flag from the subclass's GetState, and raise
 * Changed. Register applies new items under the current state at once, so registering before or
 * after a switch gives the same result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HudSystem
{
    /// <summary>
    /// Layers of HUD states, lowest to ultra-high; each holds a state or -1 for none. The selected
    /// state is the one of the highest layer that holds one. Objects registered for a HUD id are
    /// active while GetState(selected state, HUD id) is true, and always inactive with no state.
    /// </summary>
    public abstract class HudStateSwitcherBase : SharedObject, IHudStateSwitcher
    {
        private const int LOWEST = 0;
        private const int LOW = 1;
        private const int NORMAL = 2;
        private const int HIGH = 3;
        private const int HIGHEST = 4;
        private const int SUPER_HIGH = 5;
        private const int ULTRA_HIGH = 6;

        /// <summary>
        /// The index is the layer, from LOWEST at 0 to ULTRA_HIGH at 6, and -1 marks an empty
        /// layer.
        /// </summary>
        private readonly int[] layers_ = { -1, -1, -1, -1, -1, -1, -1 };
        private readonly Dictionary<int, List<HudStateItem>> items_ = new Dictionary<int, List<HudStateItem>>();

        /// <summary>
        /// The state in force; -1 while no layer holds one.
        /// </summary>
        public int selectedType = -1;

        public event Action Changed;

        public int SelectedType
        {
            get { return selectedType; }
        }

        public bool GetState(int hudId)
        {
            // A -1 state short-circuits here, so the subclass is never asked about a missing
            // state.
            return selectedType >= 0 && GetState(selectedType, hudId);
        }

        protected abstract bool GetState(int state, int hud);

        public void Register(int type, params HudStateItem[] obj)
        {
            List<HudStateItem> items;
            if (!items_.TryGetValue(type, out items))
            {
                items = new List<HudStateItem>();
                items_.Add(type, items);
            }
            foreach (var item in obj)
            {
                items.Add(item);
                // Applied at once against the current state; an item with no GameObject is kept
                // but skipped.
                Apply(type, item);
            }
        }

        public void Register(int type, params Behaviour[] obj)
        {
            foreach (var behaviour in obj)
            {
                Register(type, new HudStateItem(behaviour));
            }
        }

        public void Register(int type, params GameObject[] obj)
        {
            foreach (var gameObject in obj)
            {
                Register(type, new HudStateItem(gameObject));
            }
        }

        public void SwitchLowest(int type)
        {
            SwitchLayer(type, LOWEST);
        }

        public void SwitchLow(int type)
        {
            SwitchLayer(type, LOW);
        }

        public void SwitchNormal(int type)
        {
            SwitchLayer(type, NORMAL);
        }

        public void SwitchHigh(int type)
        {
            SwitchLayer(type, HIGH);
        }

        public void SwitchHighest(int type)
        {
            SwitchLayer(type, HIGHEST);
        }

        public void SwitchSuperHigh(int layer)
        {
            SwitchLayer(layer, SUPER_HIGH);
        }

        public void SwitchUltraHigh(int layer)
        {
            SwitchLayer(layer, ULTRA_HIGH);
        }

        public override void Dispose()
        {
            // Disposes and drops every item and all Changed handlers, while the layers and the
            // selected state stay as they were.
            foreach (var items in items_.Values)
            {
                foreach (var item in items)
                {
                    item.Dispose();
                }
            }
            items_.Clear();
            Changed = null;
        }

        /// <summary>
        /// Sets the layer's state; when that changes the selected state, every registered object
        /// follows it and Changed fires.
        /// </summary>
        protected virtual void SwitchLayer(int type, int layer)
        {
            layers_[layer] = type;
            var selected = -1;
            // Scans from the top layer down and stops at the first non-negative value. Example:
            // NORMAL holds 5 and HIGH holds 7, giving 7; SwitchHigh(-1) then gives 5 again.
            for (var i = layers_.Length - 1; i >= 0 && selected < 0; i--)
            {
                selected = layers_[i];
            }
            // A layer write that leaves the same winner, such as a change beneath a higher layer
            // that is held, touches no object and raises no event.
            if (selected == selectedType)
            {
                return;
            }
            selectedType = selected;
            foreach (var pair in items_)
            {
                // Items whose GameObject is gone are dropped here, since Unity's null check counts
                // destroyed objects as null.
                pair.Value.RemoveAll(item => item.GameObject == null);
                foreach (var item in pair.Value)
                {
                    Apply(pair.Key, item);
                }
            }
            Changed.SafeInvoke();
        }

        private void Apply(int hud, HudStateItem item)
        {
            var gameObject = item.GameObject;
            if (gameObject == null)
            {
                return;
            }
            var active = GetState(hud);
            gameObject.SetActive(active);
            if (active)
            {
                // Told the state it was activated under each time an apply leaves it active, even
                // if it was already active.
                item.ReportActivated(selectedType);
            }
        }
    }
}
