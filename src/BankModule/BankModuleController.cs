/*
 * Registers the bank controller, purchase notificator and wait screen manager with Shared and then
 * initializes the purchases module, but only when Init receives context 2; any other context does
 * nothing.
 */
using PurchasesModule;

namespace BankModule
{ 
    public class BankModuleController : ModuleController
    {
        public override ModuleControllerPriority Priority {
            get { return ModuleControllerPriority.LowLogic; }
        }

        public override void Init(int context)
        {
            switch (context)
            {
                case 2:
                    Shared.Add<BankController>(context);
                    Shared.Add<PurchaseNotificator>(context);
                    Shared.Add<WaitScreenManager>(context);
                    PurchasesModuleController.InitModule(context);
                    break;
            }
        }
    }
}
