/*
 * Decides whether a HUD element is shown in a state by looking it up in a bool table parsed from
 * the content setting.
 */
using SolleTo.Content;


namespace HudSystem
{
    public class HudStateMatrixSwitcher : HudStateSwitcherBase
    {
        private CsvTable table_;

        public override void OnDataLoaded()
        {
            string dsv = HudSystemContentMap.UiSettings.hudStateMatrix;
            table_ = new CsvTable(dsv);
        }

        protected override bool GetState(int state, int hud)
        {
            // Reads the table as [hud, state]. An unloaded table or an index past either bound
            // gives false, so the element stays off.
            return table_ != null && hud < table_.bools.GetLength(0) && state < table_.bools.GetLength(1) && table_.bools[hud, state];
        }
    }
}
