using SolleTo.Infrastructure;

namespace NguiTools
{
    /// <summary>
    /// Loads the icon atlases of the NguiManager of a layer, in the "loadUiContent" queue.
    /// </summary>
    public class LoadIconAtlasTask : AsynchronousTask
    {
        private readonly int layer_;

        public LoadIconAtlasTask(int layer)
        {
            layer_ = layer;
        }

        public override void Start()
        {
            Shared.Get<NguiManager>(layer_).iconsAtlas.Load();
            Complete();
        }
    }
}
