namespace GraphicsLoaderModule
{
    using System;
    using UnityEngine;
    using Object = UnityEngine.Object;

    /// <summary>
    /// Loads one graphics item through its service and puts the instance under the bundle's
    /// object. A new load replaces the instance of the last one.
    /// </summary>
    public class GraphicsItemController : IDisposable
    {
        private readonly Transform parent_;
        private LoadGraphicsItemTask task_;

        /// <summary>
        /// Fires when the item's instance is made.
        /// </summary>
        public event Action Loaded;

        public GraphicsItemController(GraphicsService service, Transform parent)
        {
            parent_ = parent;
            Model = new GraphicsItemModel(service);
            if (service != null)
            {
                service.Setup(this);
            }
        }

        public GraphicsItemModel Model { get; private set; }

        public GraphicsService Service
        {
            get { return Model.Service; }
        }

        /// <summary>
        /// An item of a type no service serves loads nothing.
        /// </summary>
        public void Load(int id)
        {
            if (Service == null)
            {
                return;
            }
            Model.Status = LoadingStatus.Loading;
            task_ = Service.GetTask(this, id);
            task_.Completed += HandleTaskCompleted;
            task_.Start();
        }

        /// <summary>
        /// Called by the service or task with the instance it made.
        /// </summary>
        public void SetInstance(GameObject instance)
        {
            DestroyInstance();
            Model.Instance = instance;
            if (instance != null)
            {
                instance.transform.SetParent(parent_, false);
                instance.SetActive(true);
            }
            Model.colliders = instance != null ? instance.GetComponentsInChildren<Collider>() : null;
        }

        public void Dispose()
        {
            if (task_ != null)
            {
                task_.Completed -= HandleTaskCompleted;
            }
            DestroyInstance();
            Model.Status = LoadingStatus.Undefined;
        }

        private void HandleTaskCompleted(object sender, EventArgs e)
        {
            task_.Completed -= HandleTaskCompleted;
            task_ = null;
            if (Model.Instance != null)
            {
                Service.PostInstantiate(this);
                Model.Status = LoadingStatus.Instantiated;
                Loaded.SafeInvoke();
            }
            else
            {
                Model.Status = LoadingStatus.Undefined;
            }
        }

        private void DestroyInstance()
        {
            if (Model.Instance != null)
            {
                Object.Destroy(Model.Instance);
                Model.Instance = null;
            }
        }
    }
}
