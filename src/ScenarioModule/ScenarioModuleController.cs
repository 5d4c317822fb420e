/*
 * Registers scenario services for the current context: the permanent scenarios controller in the
 * game context, and the requirements scenario manager in context 3.
 */
using SolleTo;

namespace ScenarioModule
{
    public class ScenarioModuleController : ModuleController
    {
        public override void Init(int context)
        {
            switch(context)
            {
            case ContextManager.GAME:
                Shared.Add<ScenariosPermanentController>(context);
                break;
            case 3:
                Shared.Add<RequirementsScenarioManager>(context);
                break;
            }
        }
    }
}
