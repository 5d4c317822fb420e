/*
 * Loads the three cast tables into static dictionaries on Deserialize. CastActionsEntries later
 * matches both fx tables against its own id, and treats a null map as having no effects.
 */
using System.Collections.Generic;
using SolleTo;
using SolleTo.Content;

namespace CastActionsModule
{
    public class CastActionsContentMap : ContentMapBase
    {
        public static IDictionary<int, CastActionPlayerFxEntries> CastActionPlayerFx;
        public static IDictionary<int, CastActionsEntries> CastActions;
        public static IDictionary<int, CastActionTargetFxEntries> CastActionTargetFx;

        public override void Deserialize()
        {
            CastActionPlayerFx = ReadInt<CastActionPlayerFxEntries>("cast_action_player_fx");
            CastActionTargetFx = ReadInt<CastActionTargetFxEntries>("cast_action_target_fx");
            CastActions = ReadInt<CastActionsEntries>("cast_actions");
            base.Deserialize();
        }
    }
}
