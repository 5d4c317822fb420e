/*
 * Registers a shared PlayerCastActionsController when initialised with context 2; other contexts
 * register nothing.
 */
namespace CastActionsModule
{
    public class CastActionsModuleController : ModuleController
    {
        public override void Init(int context)
        {
            switch (context)
            {
                case 2:
                    Shared.Add<PlayerCastActionsController>(context);
                    break;
            }
        }
    }
}
