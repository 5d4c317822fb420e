/*
 * In context 2, registers SocialServicesesBridge under the ISocialServicesBridge interface; its
 * Bridge priority sets its order among module controllers.
 */
using SolleTo;

namespace SocialServicesBridgeModule
{
    public class SocialServicesBridgeModuleController : ModuleController
    {
        public override ModuleControllerPriority Priority
        {
            get { return ModuleControllerPriority.Bridge; }
        }

        public override void Init(int context)
        {
            switch(context)
            {
            case 2:

                Shared.AddAlias<SocialServicesesBridge, ISocialServicesBridge>(context);
                break;
            }
        }
    }
}
