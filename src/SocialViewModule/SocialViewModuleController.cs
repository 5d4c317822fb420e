/*
 * Registers SocialViewController only in the game context, at HighLogic priority.
 */
using SolleTo;

namespace SocialViewModule
{
    public class SocialViewModuleController : ModuleController
    {
        public override ModuleControllerPriority Priority
        {
            get { return ModuleControllerPriority.HighLogic; }
        }

        public override void Init(int context)
        {
            switch(context)
            {
            case ContextManager.GAME:
                Shared.Add<SocialViewController>(context);
                break;
            }
        }
    }
}
