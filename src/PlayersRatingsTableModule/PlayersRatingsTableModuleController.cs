/*
 * Registers the ratings table controller and the timer view as shared objects. It does this only
 * when initialised with context 10; any other context adds nothing.
 */
using JetBrains.Annotations;
using SolleTo.Infrastructure;

namespace PlayersRatingsTableModule
{
    [UsedImplicitly]
    public class PlayersRatingsTableModuleController : ModuleController
    {
        public const int CONTEXT = 10;

        #region Base impl

        public override ModuleControllerPriority Priority
        {
            get { return ModuleControllerPriority.HighLogic; }
        }

        public override void Init(int context)
        {
            if (context != CONTEXT)
                return;

            Shared.Add<PlayersRatingsTableController>(context);
            Shared.Add<PrimeStageView>(context);
        }

        #endregion
    }
}
