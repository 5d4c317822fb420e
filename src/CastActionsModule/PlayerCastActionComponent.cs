/*
 * Shows the player's cast effects. On each CAST result it looks up the model's current cast
 * action, adds every PlayerFx effect of that entry and signals the cast_start moment to graphics.
 * Any other result unloads all effect items.
 */
using FxEngineModule;
using HudSystem;
using PlayerModule;

namespace CastActionsModule
{
    public class PlayerCastActionComponent : PlayerFxComponentBase
    {
        public override void Init()
        {
            base.Init();
            // Without the cast table no handler is attached, so the component stays idle.
            if (CastActionsContentMap.CastActions == null) return;
            playerModel_.ResultAction += HandleResultAction;
        }

        public override void Dispose()
        {
            playerModel_.ResultAction -= HandleResultAction;
            base.Dispose();
        }

        private void HandleResultAction(PlayerActionArgs args)
        {
            if (args.resultAction != GlobalVars.WillType.CAST)
            {
                UnloadAllFxItems();
                return;
            }

            CastActionsEntries entry;
            if (!CastActionsContentMap.CastActions.TryGetValue(playerModel_.CastAction, out entry)) return;
            AddFx(entry);
            graphics_.HandleMoment("cast_start");
        }

        private void AddFx(CastActionsEntries entry)
        {
            foreach (var fx in entry.PlayerFx)
            {
                AddFx(fx.Id);
            }
        }
    }
}
