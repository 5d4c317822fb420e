/*
 * In context 3, registers SoundManager and then SoundManagerBridge; other contexts add no sound
 * services.
 */
using SolleTo;

namespace SoundsModule
{
    public class SoundsModuleController : ModuleController
    {
        public override void Init(int context)
        {
            switch(context)
            {
            case 3:
                Shared.Add<SoundManager>(context);
                Shared.Add<SoundManagerBridge>(context);
                break;
            }
        }
    }
}
