namespace GraphicsLoaderModule
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Object = UnityEngine.Object;

    /// <summary>
    /// The graphics of one player or mob: its items under one object named after it. The item of
    /// a body service is the body.
    /// </summary>
    public class GraphicsAnimatorBundle : IDisposable
    {
        public string name;

        public readonly List<GraphicsItemController> items_ = new List<GraphicsItemController>();

        public List<GraphicsItemController> Items
        {
            get { return items_; }
        }

        /// <summary>
        /// Fires when an item is added, before it loads.
        /// </summary>
        public event Action<GraphicsAnimatorItemController> ItemAdded;

        /// <summary>
        /// The object the items' instances go under, made by the first AddItem.
        /// </summary>
        public GameObject Instance { get; private set; }

        public GraphicsItemModel BodyModel { get; private set; }

        /// <summary>
        /// Whether the graphics are shown; EnabledChanged fires on a change.
        /// </summary>
        public bool Enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ != value)
                {
                    enabled_ = value;
                    EnabledChanged.SafeInvoke();
                }
            }
        }

        private bool enabled_ = true;

        public event Action EnabledChanged;

        /// <summary>
        /// Fires when an item has loaded.
        /// </summary>
        public event Action Loaded;

        /// <summary>
        /// The body is still loading.
        /// </summary>
        public bool Loading
        {
            get { return BodyModel != null && BodyModel.Status == LoadingStatus.Loading; }
        }

        public GraphicsAnimatorItemController AddItem(GraphicsItemType type)
        {
            if (Instance == null)
            {
                Instance = new GameObject(name);
            }
            GraphicsService service = GraphicsTypeManager.Instance.GetService(type);
            var item = new GraphicsAnimatorItemController(service, Instance.transform);
            item.Model.Bundle = this;
            item.Loaded += () => Loaded.SafeInvoke();
            items_.Add(item);
            if (service != null && service.IsBody)
            {
                BodyModel = item.Model;
            }
            ItemAdded.SafeInvoke(item);
            return item;
        }

        public void Remove(GraphicsItemController item)
        {
            items_.Remove(item);
            item.Dispose();
        }

        /// <summary>
        /// Tells every item of the moment by its name in the moments table.
        /// </summary>
        public void HandleMoment(string moment)
        {
            HandleMoment(new FxEventArgs { moment = FxEngineModule.FxMoments.NameToId(moment) });
        }

        public void HandleMoment(FxEventArgs args)
        {
            foreach (GraphicsItemController item in items_.ToArray())
            {
                item.InvokeFxMoment(args);
            }
        }

        /// <summary>
        /// Loads the id into the first item of that type; nothing without one.
        /// </summary>
        public void Load(GraphicsItemType type, int id)
        {
            GraphicsItemController item = items_.Find(one => one.Service != null && one.Service.Type == type);
            if (item != null)
            {
                item.Load(id);
            }
        }

        /// <summary>
        /// Shows or hides the object of the items.
        /// </summary>
        public void SetVisible(bool visible)
        {
            if (Instance != null)
            {
                Instance.SetActive(visible);
            }
        }

        /// <summary>
        /// Drops every item and the object; the bundle can take new items afterwards.
        /// </summary>
        public void Dispose()
        {
            foreach (GraphicsItemController item in items_)
            {
                item.Dispose();
            }
            items_.Clear();
            BodyModel = null;
            if (Instance != null)
            {
                Object.Destroy(Instance);
                Instance = null;
            }
        }
    }
}
