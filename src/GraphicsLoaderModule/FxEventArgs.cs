/*
 * Bundle of fields passed with an effect event: the effect entry, an anchor object, a moment
 * number and an optional position, plus sound context, projectile model and graphics item
 * controller.
 */
namespace GraphicsLoaderModule
{
    using UnityEngine;
    using FxEngineModule;

    public struct FxEventArgs
    {
        public FxEntries fxEntry;
        public GameObject anchor;
        public int moment;
        /// <summary>
        /// Nullable, so "no position given" stays distinct from Vector3.zero.
        /// </summary>
        public Vector3? position;

		public SolleTo.Sounds.ISoundContext soundContext;
		public ProjectilesModule.ProjectileModel projectileModel;
		public GraphicsItemController graphicsItem;

    }
}
