/*
 * Registers the shared nickname manager only for the Tech context; other contexts do nothing.
 */
namespace PlayerNicknameGuiModule
{
    public class PlayerNicknameGuiModuleController : ModuleController
    {
        public PlayerNicknameGuiModuleController() : base()
        {

        }

        public override void Init(int context)
        {
            switch(context)
            {
                case GuiModulesContext.Tech: Shared.Add<PlayerNicknamesManager>(context); break;
            }
        }
    }
}
