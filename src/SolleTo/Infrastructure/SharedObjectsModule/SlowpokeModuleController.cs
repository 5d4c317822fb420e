/*
 * Registers a new Slowpoke shared object in each context this module is initialised for; the
 * controller orders modules by the LastLogic priority reported here.
 */
using SolleTo.Infrastructure.SharedObjectsModule;
using SolleTo.Utils;

namespace SolleTo.Infrastructure.SharedObjectsModule
{
    public class SlowpokeModuleController : ModuleController
    {
        public override ModuleControllerPriority Priority
        {
            get
            {
                return ModuleControllerPriority.LastLogic;
            }
        }
        
        public override void Init(int context)
        {
            global::Shared.Add<Slowpoke>(context);
        }
    }
}
