using GraphicsLoaderModule;
using JetBrains.Annotations;
using PlayerModule.Infrastructure;
using UnityEngine;

namespace MobsModule
{
    /// <summary>
    /// The body of a mob model: a blank placeholder, one unit high, with a collider to be hit by,
    /// for every mob (the models' art is not shipped).
    /// </summary>
    [UsedImplicitly]
    public class MobBodyGraphicsService : GraphicsService
    {
        private GameObject prefab_;

        public override bool IsBody => true;

        public override GraphicsItemType Type => GraphicsItemType.BodyMobModel;

        public override LoadGraphicsItemTask GetTask(GraphicsItemController item, int id)
        {
            if (prefab_ == null)
            {
                prefab_ = new GameObject("MobBody");
                var collider = prefab_.AddComponent<BoxCollider>();
                collider.center = Vector3.up * 0.5f;
                prefab_.SetActive(false);
            }
            return new InstantiatePrefabGraphicsTask(item, prefab_);
        }
    }
}
