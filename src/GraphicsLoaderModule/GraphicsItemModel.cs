namespace GraphicsLoaderModule
{
    using System;
    using SolleTo.Utils.Unity;
    using UnityEngine;

    /// <summary>
    /// The state of one graphics item: its service, how its load stands and the instance made
    /// from it.
    /// </summary>
    public class GraphicsItemModel
    {
        public GraphicsItemModel(GraphicsService service)
        {
            Service = service;
        }

        public GraphicsService Service { get; private set; }

        public LoadingStatus Status { get; set; }

        public GameObject Instance { get; set; }

        /// <summary>
        /// The body's width; half of it counts beyond a weapon's range.
        /// </summary>
        public float width;

        /// <summary>
        /// The colliders of the instance, set when it is made.
        /// </summary>
        public Collider[] colliders;

        /// <summary>
        /// A body's height.
        /// </summary>
        public float height;

        /// <summary>
        /// The items this item's animation plays on.
        /// </summary>
        public readonly System.Collections.Generic.List<GraphicsItemModel> animationTargets = new System.Collections.Generic.List<GraphicsItemModel>();

        public void AddAnimationTarget(GraphicsItemModel target)
        {
            animationTargets.Add(target);
        }

        /// <summary>
        /// The bundle the item is in; null for an item of its own (a pooled effect).
        /// </summary>
        public GraphicsAnimatorBundle Bundle;

        /// <summary>
        /// The layer the instance's objects go on; -1 leaves them on the default one.
        /// </summary>
        public int UnityLayer
        {
            get { return unityLayer_; }
            set
            {
                unityLayer_ = value;
                if (Instance != null && value != -1)
                {
                    Instance.SetLayer(value);
                }
            }
        }

        private int unityLayer_ = -1;

        public int PoolItemId;

        public bool Disposed { get; set; }

        /// <summary>
        /// The id last asked to load (int.MinValue before any); LoadedIdChanged fires on a change.
        /// </summary>
        public int LoadedGraphicsId
        {
            get { return loadedGraphicsId_; }
            set
            {
                if (loadedGraphicsId_ != value)
                {
                    loadedGraphicsId_ = value;
                    LoadedIdChanged.SafeInvoke();
                }
            }
        }

        private int loadedGraphicsId_ = int.MinValue;

        public event Action LoadedIdChanged;

        /// <summary>
        /// Fires when the instance is made.
        /// </summary>
        public event Action<GraphicsItemModel> Instantiated;

        /// <summary>
        /// Whether the instance is shown.
        /// </summary>
        public bool Visible
        {
            get { return visible_; }
            set
            {
                visible_ = value;
                if (Instance != null)
                {
                    Instance.SetActive(value);
                }
            }
        }

        private bool visible_ = true;

        /// <summary>
        /// Puts the made instances of the children under this item's instance.
        /// </summary>
        public void AddAnchoredChild(params GraphicsItemModel[] children)
        {
            foreach (GraphicsItemModel child in children)
            {
                if (Instance != null && child.Instance != null)
                {
                    child.Instance.transform.SetParent(Instance.transform, false);
                }
            }
        }

        internal void InvokeInstantiated()
        {
            Instantiated.SafeInvoke(this);
        }
    }
}
