namespace PlayerModule.Infrastructure
{
    using GraphicsLoaderModule;
    using UnityEngine;

    /// <summary>
    /// Gives the item a copy of a prefab already in memory instead of loading a file.
    /// </summary>
    public class InstantiatePrefabGraphicsTask : LoadGraphicsItemTask
    {
        private readonly GameObject prefab_;

        public InstantiatePrefabGraphicsTask(GraphicsItemController item, GameObject prefab) : base(item, 0)
        {
            prefab_ = prefab;
        }

        public override void Start()
        {
            item_.SetInstance(Object.Instantiate(prefab_));
            Complete();
        }
    }
}
