/*
 * Registers thermal imaging shared objects by context: ThermalImagingPermanentController for
 * context 2 and FarClippingModifierController for context 6. Other contexts register nothing.
 * Priority Bridge is reported for scheduling among module controllers.
 */
namespace ThermalImagingModule
{
    public class ThermalImagingModuleController : ModuleController
    {
        public ThermalImagingModuleController()
        {
        
        }
        
        public override ModuleControllerPriority Priority => ModuleControllerPriority.Bridge;
        public override void Init(int context)
        {
            switch (context)
            {
                case 2:
                {
                    Shared.Add<ThermalImagingPermanentController>(2);
                    break;
                }
                
                case 6:
                {
                    Shared.Add<FarClippingModifierController>(6);
                    break;
                }
            }
        }
    }
}
