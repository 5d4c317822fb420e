/*
 * Extends the craft item window with set-goal and unset-goal buttons and a buy widget for the item
 * being shown. The constructor builds a separate NGUI panel under the goal-set container, creates
 * both buttons from one prefab with different localised text, and subscribes to view and front
 * changes. Each of those changes runs UpdateVisibleGoalButtons, which reads the shared player,
 * tutorial and goals objects and picks which button to show. Show stores the artikul in
 * currentArtikul, which the button handlers later use.
 */
using SolleTo.Infrastructure;
using GoalsModule;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace CraftModule
{
    public class GoalItemWindow : CraftItemWindow
    {
        private MyPlayerModel myPlayerModel_;
        private LastCraftGame.TutorialPermanentController tutorialPermanentController_;
        private readonly UIButton setGoalButton_;
        private readonly UIButton unsetGoalButton_;
        private readonly UIPanel goalButtonsPanel_;
        private readonly CraftBuyWidget craftBuyWidget_;

        public GoalItemWindow() : base(ItemWindows.Goal)
        {
            // The panel starts inactive and only becomes active through UpdateVisibleGoalButtons.
            goalButtonsPanel_ = new GameObject("CraftItemWindowGoalButtons").AddComponent<UIPanel>();
            goalButtonsPanel_.gameObject.layer = (int)Layers.Ui;
            goalButtonsPanel_.depth = 1100;
            goalButtonsPanel_.transform.SetParent(nguiManager.FullArea.GoalSetButtonContainer.transform, false);
            goalButtonsPanel_.gameObject.SetActive(false);

            setGoalButton_ = prefabsManager.InstantiateNGUIInAndSetUIText<UIButton>(PrefabNamesNgui.UISetGoalButton, goalButtonsPanel_.gameObject, Localisations.Get("UI_Goal_Set"));
            unsetGoalButton_ = prefabsManager.InstantiateNGUIInAndSetUIText<UIButton>(PrefabNamesNgui.UISetGoalButton, goalButtonsPanel_.gameObject, Localisations.Get("UI_Goal_Unset"));

            craftBuyWidget_ = new CraftBuyWidget(ItemWindows.GoalBuyButton) { Visible = false };

            ButtonSet.Up(setGoalButton_, HandleSetButtonClicked, HudSystem.ButtonSetGroup.InWindow);
            ButtonSet.Up(unsetGoalButton_, HandleUnsetButtonClicked, HudSystem.ButtonSetGroup.InWindow);

            ViewChanged += HandleViewChanged;
            IsFrontChanged += HandleIsFrontChanged;
        }

        private void UpdateVisibleGoalButtons()
        {
            // The shared objects are fetched again on every call, so the fields hold whatever
            // instances are current at that moment.
            this.GetSharedObject(out myPlayerModel_);
            this.GetSharedObject(out tutorialPermanentController_);

            // The panel and the buy widget share this condition, but the panel is also hidden
            // while the tutorial disables changing designations.
            var show = Visible && IsFront && !myPlayerModel_.model.IsDead;
            goalButtonsPanel_.gameObject.SetActive(show && !tutorialPermanentController_.ChangeDesignationDisabled);

            // Without a GoalsManager, both buttons keep their previous active state.
            if (Shared.TryGet(out GoalsManager goalManager))
            {
                var goalModel = goalManager.FindGoal(GoalType.Artikul, currentArtikul.Id);
                // At most one of the two buttons is active: set when no goal exists for this
                // artikul, unset when one does.
                setGoalButton_.gameObject.SetActive(goalModel == null);
                unsetGoalButton_.gameObject.SetActive(goalModel != null);
            }

            craftBuyWidget_.Visible = show;
        }

        private void HandleSetButtonClicked()
        {
            if (Shared.TryGet(out GoalsManager goalManager))
            {
                goalManager.InvokeSetGoal(GoalType.Artikul, currentArtikul.Id);
            }

            // Setting a goal closes every window, while unsetting only hides this one.
            WindowsModule.WindowsManagerShortcut.CloseAll();
        }

        private void HandleUnsetButtonClicked()
        {
            if (Shared.TryGet(out GoalsManager goalManager))
            {
                var goal = goalManager.FindGoal(GoalType.Artikul, currentArtikul.Id);
                if (goal != null)
                {
                    goalManager.InvokeUnsetGoal(goal.id);
                }
            }

            Hide();
        }

        protected virtual void HandleViewChanged(object sender, BoolEventArguments e)
        {
            UpdateVisibleGoalButtons();
        }

        protected virtual void HandleIsFrontChanged(object sender, BoolEventArguments e)
        {
            UpdateVisibleGoalButtons();
        }

        public override void Show(int artikulId)
        {
            // The artikul is looked up and passed to the buy widget only when the window is not
            // yet visible, so a repeated Show while open keeps the current item.
            if (!Visible && InventoryModule.InventoryContentMap.Artikuls.TryGetValue(artikulId, out currentArtikul))
            {
                craftBuyWidget_.SetArtikul(currentArtikul);
            }

            base.Show(artikulId);
        }

        public override void Dispose()
        {
            // The widget and the panel are released before base disposal.
            craftBuyWidget_.Dispose();
            Object.Destroy(goalButtonsPanel_.gameObject);
            base.Dispose();
        }
    }
}
