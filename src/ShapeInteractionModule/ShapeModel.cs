using System;
using MapsModule;
using ShapesModule;
using UnityEngine;

namespace ShapeInteractionModule
{
    /// <summary>
    /// The state of one shape in the world that its components follow: where it stands, its
    /// interaction state, the hint it shows, its hologram, its loot and its casts. Each setter raises
    /// its event on a change.
    /// </summary>
    public class ShapeModel
    {
        public readonly ShapeInstance instance;
        public readonly Transform transform;
        public Vector3 position;
        /// <summary>
        /// The shape's own interaction distance; unset (or not positive), the detector's default.
        /// </summary>
        public float? interactionDistance;
        public Vector3? hologramPosition;
        public Vector3? hologramRotation;

        private ShapeState state_;
        private bool readyToActivate_;
        private bool hasLoot_;
        private InteractWithShapeType interactWithShapeType_;
        private Func<HoloNotificationType> hologramIdGetter_;

        public event Action StateChanged;
        public event Action ReadyToActivateChanged;
        public event Action HintOnInteractTypeChanged;
        public event Action HologramIdGetterChanged;
        public event Action LootChanged;
        public event Action CastBegin;
        public event Action CastEnd;

        /// <summary>
        /// A map object's row also gives the shape's state, interaction distance, hologram place and
        /// hint (its "state", "interaction_distance", "hologram_*" and "hint_*" values).
        /// </summary>
        public ShapeModel(ShapeInstance instance, IShapeInstanceEntries entry, Transform transform)
        {
            this.instance = instance;
            this.transform = transform;
            Entry = entry;
            position = Vector3Utils.SafeParse(entry.Pos, ';');
            var mapObject = entry as MapObjectsEntries;
            if (mapObject == null)
            {
                return;
            }
            state_ = (ShapeState) mapObject.TryGetInt("state");
            hasLoot_ = mapObject.drop_bonus_id > 0;
            var distance = mapObject.TryGetFloat("interaction_distance");
            interactionDistance = distance > 0 ? distance : (float?) null;
            hologramPosition = string.IsNullOrEmpty(mapObject.hologram_position) ? (Vector3?) null : Vector3Utils.SafeParse(mapObject.hologram_position, ';');
            hologramRotation = string.IsNullOrEmpty(mapObject.hologram_rotation) ? (Vector3?) null : Vector3Utils.SafeParse(mapObject.hologram_rotation, ';');
            interactWithShapeType_ = (InteractWithShapeType) mapObject.TryGetInt("hint_interact_type");
            HintOnInteractParams = new HintOnInteractParams
            {
                presentationType = (HintPresentationType) mapObject.TryGetInt("hint_presentation_type"),
                localizedMessageKey = mapObject.TryGetString("hint_message", string.Empty),
                hideTimeout = mapObject.TryGetFloat("hint_hide_timeout"),
                proceduralWindowId = mapObject.TryGetInt("hint_procedural_window_id"),
            };
        }

        public IShapeInstanceEntries Entry { get; private set; }

        public ShapeState State
        {
            get { return state_; }
            set
            {
                if (state_ != value)
                {
                    state_ = value;
                    StateChanged.SafeInvoke();
                }
            }
        }

        /// <summary>
        /// A locked door: it stays closed.
        /// </summary>
        public bool RequireKey { get; set; }

        /// <summary>
        /// The player is near the shape and faces it (ShapeManager keeps it).
        /// </summary>
        public bool HasPlayerFocus { get; set; }

        public bool ReadyToActivate
        {
            get { return readyToActivate_; }
            set
            {
                if (readyToActivate_ != value)
                {
                    readyToActivate_ = value;
                    ReadyToActivateChanged.SafeInvoke();
                }
            }
        }

        public bool HasLoot
        {
            get { return hasLoot_; }
            set
            {
                if (hasLoot_ != value)
                {
                    hasLoot_ = value;
                    LootChanged.SafeInvoke();
                }
            }
        }

        public HintOnInteractParams HintOnInteractParams { get; private set; }

        public InteractWithShapeType InteractWithShapeType
        {
            get { return interactWithShapeType_; }
        }

        /// <summary>
        /// Picks the hologram before the state does; returning Undefined leaves it to the state.
        /// </summary>
        public Func<HoloNotificationType> HologramIdGetter
        {
            get { return hologramIdGetter_; }
            set
            {
                hologramIdGetter_ = value;
                HologramIdGetterChanged.SafeInvoke();
            }
        }

        public void InvokeCastBegin()
        {
            CastBegin.SafeInvoke();
        }

        public void InvokeCastEnd()
        {
            CastEnd.SafeInvoke();
        }
    }
}
