namespace GraphicsLoaderModule
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Object = UnityEngine.Object;

    /// <summary>
    /// Loads one graphics item through its service and puts the instance under the bundle's
    /// object. A new load replaces the instance of the last one.
    /// </summary>
    public class GraphicsItemController : IDisposable
    {
        private static List<IGraphicsComponentFabric> fabrics_;

        private readonly Transform parent_;
        private LoadGraphicsItemTask task_;

        /// <summary>
        /// Fires when the item's instance is made.
        /// </summary>
        public event Action Loaded;

        /// <summary>
        /// An fx moment of the item's bundle.
        /// </summary>
        public event Action<FxEventArgs> FxMomentHappend;

        /// <summary>
        /// Each component fabric that finds the item eligible gives it a component.
        /// </summary>
        public GraphicsItemController(GraphicsService service, Transform parent)
        {
            parent_ = parent;
            Model = new GraphicsItemModel(service);
            if (service != null)
            {
                service.Setup(this);
            }
            if (fabrics_ == null)
            {
                fabrics_ = AssemblyScanner.CreateInstances<IGraphicsComponentFabric>();
            }
            foreach (IGraphicsComponentFabric fabric in fabrics_)
            {
                if (fabric.CheckEligible(this))
                {
                    fabric.Create().Init(this);
                }
            }
        }

        public GraphicsItemModel Model { get; private set; }

        /// <summary>
        /// The item whose animation this item's drives.
        /// </summary>
        public GraphicsItemModel AnimationMaster { get; private set; }

        public void SetAnimationMaster(GraphicsItemModel master)
        {
            AnimationMaster = master;
        }

        public GraphicsService Service
        {
            get { return Model.Service; }
        }

        /// <summary>
        /// The item's view: the model with its instance.
        /// </summary>
        public GraphicsItemModel View
        {
            get { return Model; }
        }

        /// <summary>
        /// An item of a type no service serves loads nothing; one of a service that loads on demand
        /// only takes the id unless forced.
        /// </summary>
        public void Load(int id, bool force = false)
        {
            Model.LoadedGraphicsId = id;
            if (Service == null || Service.LoadOnDemand && !force)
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

        public void InvokeFxMoment(FxEventArgs args)
        {
            FxMomentHappend.SafeInvoke(args);
        }

        public void Dispose()
        {
            Model.Disposed = true;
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
                Model.InvokeInstantiated();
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
