using System.Collections.Generic;
using LootModule;
using MapsModule;
using PlayerModule.MyPlayer;
using ShapeInteractionModule;
using SolleTo.Infrastructure;
using UnityEngine;

namespace ShapesModule
{
    /// <summary>
    /// The shapes of the location: each map object of the current map becomes a shape with its
    /// components (hint, door, hologram, cast, click hint), a finished cast on one whose row gives
    /// loot opening its chest; on each fixed update a shape has the player's focus while the player
    /// stands within its interaction distance and faces it.
    /// </summary>
    public class ShapeManager : SharedObject
    {
        /// <summary>
        /// The widest angle between the player's look and the shape that still faces it.
        /// </summary>
        private const float FOCUS_ANGLE = 45f;

        private LocationModel locationModel_;
        private LootManager lootManager_;
        private MyPlayerModel myPlayerModel_;
        private UnityEvent unityEvent_;

        public List<ShapeInstance> Shapes { get; private set; }

        public override void Init()
        {
            GetSharedObject(out locationModel_);
            GetSharedObject(out lootManager_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out unityEvent_);
        }

        public override void OnDataLoaded()
        {
            Shapes = new List<ShapeInstance>();
            MapsEntries map;
            if (MapsModuleContentMap.Maps.TryGetValue(locationModel_.MapId, out map))
            {
                foreach (var entry in map.MapObjects)
                {
                    var shape = new ShapeInstance(entry);
                    Shapes.Add(shape);
                    shape.AddComponent(new ShapeHintOnInteractionComponent());
                    shape.AddComponent(new ShapeDoorComponent());
                    shape.AddComponent(new ShapeHologramComponent());
                    shape.AddComponent(new ShapeCastActionComponent());
                    shape.AddComponent(new ShapeClickHintComponent());
                    if (shape.HasLoot)
                    {
                        shape.Interacted += () => lootManager_.Interact(new LootInteractionArgs { mapObjectId = entry.Id, chest = true });
                    }
                }
            }
            unityEvent_.Subscribe(UnityEventType.FixedUpdate, UpdateFocus);
        }

        public bool GetShape(int id, out ShapeInstance shape)
        {
            shape = Shapes == null ? null : Shapes.Find(s => s.Model.Entry.Id == id);
            return shape != null;
        }

        public override void Dispose()
        {
            if (unityEvent_ != null)
            {
                unityEvent_.Unsubscribe(UnityEventType.FixedUpdate, UpdateFocus);
            }
            if (Shapes != null)
            {
                foreach (var shape in Shapes)
                {
                    shape.Dispose();
                }
                Shapes.Clear();
            }
        }

        private void UpdateFocus()
        {
            var player = myPlayerModel_.model;
            var look = Quaternion.Euler(player.Rotation) * Vector3.forward;
            var defaultDistance = InteractiveObjectDetectorModule.InteractiveObjectDetectorContentMap.InteractiveObjectDetector.interactionDistance3D;
            foreach (var shape in Shapes)
            {
                var model = shape.Model;
                var toShape = model.position - player.Position;
                var distance = model.interactionDistance.HasValue && model.interactionDistance.Value > 0 ? model.interactionDistance.Value : defaultDistance;
                toShape.y = 0;
                look.y = 0;
                model.HasPlayerFocus = toShape.magnitude < distance && Vector3.Angle(look, toShape) <= FOCUS_ANGLE;
            }
        }
    }
}
