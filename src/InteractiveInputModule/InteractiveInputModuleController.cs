/*
 * Registers this module's shared objects per context. In Game it adds the model, a mediator, the
 * mediator's default validators, and the HUD and input observers. In Application it adds the
 * broadcaster, and other contexts register nothing.
 */
using SolleTo.Utils;

namespace InteractiveInputModule
{
    public class InteractiveInputModuleController : ModuleController
    {
        public override ModuleControllerPriority Priority
        {
            get { return ModuleControllerPriority.HighLogic; }
        }

        public override void Init(int context)
        {
            switch (context)
            {
                case Context.Game:
                    Shared.Add<InteractiveInputModel>(context);
                    if (LogCategorySettings.enableInput)
                    {
                        // With input logging enabled, the logging subclass is registered under the
                        // InputMediator type, so anything asking for InputMediator receives it.
                        Shared.AddAlias<DebugInputMediator, InputMediator>(context);
                    }
                    else
                    {
                        Shared.Add<InputMediator>(context);
                    }
                    Shared.Add<InputMediatorDefaultValidators>(context);
                    Shared.Add<PlayerControlHudController>(context);
                    Shared.Add<PlayerActionsHudObserver>(context);
                    Shared.Add<PlayerInputObserver>(context);
                    break;
                case Context.Application:
                    Shared.Add<PlayerInteractiveBroadcater>(context);
                    break;
            }
        }
    }
}
