namespace InventoryViewModule
{
    /// <summary>
    /// Makes the belt a window shows; the window configures, builds and disposes it.
    /// </summary>
    public static class BeltHudFabric
    {
        public static BeltHud Get()
        {
            return new BeltHud();
        }
    }
}
