namespace SolleTo.Infrastructure.SharedObjectsModule
{
    /// <summary>
    /// Added last to every context by SlowpokeModuleController, so its Init and OnDataLoaded mark the
    /// end of the context's states.
    /// </summary>
    public class Slowpoke : SharedObject
    {
        public override void OnDataLoaded()
        {
            Log.Info("Context {0} loaded", Context);
        }
    }
}
