/*
 * Building window contract: toggle, show and hide the window, and set or initialize an upgrade
 * button with an action to run.
 */
namespace IslandModule
{
    using System;

    public interface IBuildingWindow
    {
        void ToggleWindow();

        void Show();

        void Hide();

        void SetUpgradeBtnState(bool isAvailable);

        void InitUpgradeButton(bool isEnable, Action action);
    }
}
