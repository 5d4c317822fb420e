/*
 * Registers the input module's shared objects on one layer.
 */
namespace InteractiveInput
{
    public class InteractiveInputModuleController
    {
        public static void InitModule(int layer) {
            Shared.Add<InteractiveInputModel>(layer);
            // With input logging on, DebugInputMediator is registered under the InputMediator
            // alias in place of a plain InputMediator.
            if (DeveloperSettings.logInput) {
                Shared.AddAlias<DebugInputMediator, InputMediator>(layer);
            }
            else {
                Shared.Add<InputMediator>(layer);
            }
            // Added after the mediator, whose validator list its Init fills.
            Shared.Add<InputMediatorDefaultValidators>(layer);
            Shared.Add<PlayerInteractiveBroadcater>(layer);
            Shared.Add<PlayerControlHudController>(layer);
            Shared.Add<PlayerActionsHudObserver>(layer);
            Shared.Add<PlayerInputObserver>(layer);
        }

        public static void InitModuleCurrent(int layer) {
        }
    }
}
