namespace GraphicsLoaderModule
{
    using UnityEngine;
    using FxModule;

    public struct FxEventArgs
    {
        public FxEntries fxEntry;
        public GameObject anchor;
        public string moment;
        /// <summary>
        /// This is nullable, so a missing position is distinct from the zero vector.
        /// </summary>
        public Vector3? position;

		public SolleTo.Sounds.ISoundContext soundContext;
		public ProjectilesModule.ProjectileModel projectileModel;

    }
}
