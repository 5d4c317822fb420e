using System;

namespace HudSystem
{
    /// <summary>
    /// A button or widget set up by ButtonSet.Up for a group. Handle runs the button's action, then
    /// reports ButtonSet.Executed.
    /// </summary>
    public class ButtonSetData
    {
        public readonly UIWidget widget;
        public readonly UIButton button;
        public readonly ButtonSetGroup group;

        private readonly Action action_;

        public ButtonSetData(UIWidget widget, ButtonSetGroup group)
        {
            this.widget = widget;
            this.group = group;
        }

        public ButtonSetData(UIButton button, Action action, ButtonSetGroup group)
        {
            this.button = button;
            this.group = group;
            action_ = action;
        }

        public void Handle()
        {
            action_.SafeInvoke();
            ButtonSet.ReportExecuted();
        }
    }
}
