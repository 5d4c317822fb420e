/*
 * Builds a named GameObject placed and rotated from the entry's text fields, a graphics bundle
 * named like it, and a ShapeModel bound to its transform. Components added later are attached,
 * initialized and kept until Dispose, which releases the components, then the graphics, then the
 * object. Click and interaction events are raised only through InvokeClick and InvokeInteracted.
 */
using System;
using System.Collections.Generic;
using GraphicsLoaderModule;
using ShapeInteractionModule;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ShapesModule
{
    /// <summary>
    /// One shape in the world: its object (named "Shape" and its id) at the row's place, its model,
    /// its graphics (under the object) and the components that give it behaviour.
    /// </summary>
    public class ShapeInstance : IDisposable
    {
        private readonly List<ShapeComponent> components_ = new List<ShapeComponent>();
        private readonly GameObject gameObject_;

        public event Action Clicked;
        public event Action Interacted;

        public ShapeInstance(IShapeInstanceEntries entry)
        {
            gameObject_ = new GameObject("Shape" + entry.Id);
            // Pos and Rotation are parsed as semicolon-separated numbers, so "1;2;3" gives
            // (1,2,3).
            gameObject_.transform.position = Vector3Utils.SafeParse(entry.Pos, ';');
            gameObject_.transform.eulerAngles = Vector3Utils.SafeParse(entry.Rotation, ';');
            Graphics = new GraphicsAnimatorBundle { name = gameObject_.name };
            Model = new ShapeModel(this, entry, gameObject_.transform);
        }

        public ShapeModel Model { get; private set; }

        public GraphicsAnimatorBundle Graphics { get; private set; }

        public bool HasLoot
        {
            get { return Model.HasLoot; }
        }

        public void AddComponent(ShapeComponent component)
        {
            components_.Add(component);
            component.Attach(this);
            // Attach runs before Init, so a component is already bound to this shape when it
            // initializes.
            component.Init();
            if (Graphics.Instance != null)
            {
                // Graphics.Instance is checked after every add. Once present, it is placed under
                // the shape's object with worldPositionStays false, so it takes the shape's
                // position and rotation plus its own local offset.
                Graphics.Instance.transform.SetParent(gameObject_.transform, false);
            }
        }

        public void InvokeClick()
        {
            Clicked.SafeInvoke();
        }

        public void InvokeInteracted()
        {
            Interacted.SafeInvoke();
        }

        public void Dispose()
        {
            foreach (var component in components_)
            {
                component.Dispose();
            }
            components_.Clear();
            Graphics.Dispose();
            Object.Destroy(gameObject_);
        }
    }
}
