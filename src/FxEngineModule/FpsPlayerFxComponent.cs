/*
 * Player fx variant that puts its fx on layer 9, follows the FPS artikul model type and keeps its
 * fx items when the player dies.
 */
using GraphicsLoaderModule;

namespace FxEngineModule
{
    public class FpsPlayerFxComponent : PlayerFxComponent
    {
        protected override int UnityLayer {
            get { return 9; }
        }

        protected override GraphicsItemType ArtikulGraphicsType {
            get { return GraphicsItemType.UsableArtikulModelFps; }
        }

        protected override bool DisposeOnDeath
        {
            get { return false; }
        }

    }
}
