/*
 * Obsolete switcher that treats the state as a set of flags and shows a HUD when it is one of
 * them. In editor builds it also logs state names through a FlagListHelper.
 */
using System;
using SolleTo.Utils;

namespace HudSystem
{
    [Obsolete]
    public class HudStateSwitcher : HudStateSwitcherBase
    {
        private FlagListHelper helper_;


        public override void Init()
        {

            // helper_ exists only in editor builds, and every use of it below is under the same
            // check.
            if (CompileConstants.EDITOR)
            {
                helper_ = new FlagListHelper();
                helper_.Parse(typeof (HudStateType));
            }
            base.Init();

            Changed += HandleChanged;
        }

        private void HandleChanged()
        {
            if (CompileConstants.EDITOR)
            {
                Log.Info("Switch Hud State {0}", helper_.GetName(selectedType));
            }
        }

        protected override bool GetState(int state, int hud)
        {
            return EnumUtils.Contains(state, hud);
        }

        protected override void SwitchLayer(int type, int layer)
        {
            if (CompileConstants.EDITOR)
            {
                Log.Info("Switch Hud State {0} for layer {1}",helper_.GetName(type), layer);
            }
            base.SwitchLayer(type, layer);
        }
    }
}
