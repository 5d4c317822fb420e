/*
 * Registers the clans shared objects by load context. Context 2 gets the model and controller, and
 * context 6 gets the online messenger and network controller. Any other context adds nothing.
 */
using SolleTo.Infrastructure;

namespace ClansModule
{
    public class ClansModuleController : ModuleController
    {
        public ClansModuleController()
        {
        }


        public override ModuleControllerPriority Priority
        {
            get { return ModuleControllerPriority.HighLogic; }
        }

        public override void Init(int context)
        {
            // Model is added before controller, and online before network controller, so each pair
            // is registered in dependency-like order.
            switch (context)
            {
                case 2:
                    Shared.Add<ClansModel>(context);
                    Shared.Add<ClansController>(context);
                    break;
                case 6:
                    Shared.Add<ClansOnline>(context);
                    Shared.Add<NetworkClansController>(context);
                    break;
            }
        }
    }
}
