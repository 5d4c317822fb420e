/*
 * Runs a stage machine for the post-match buttons over the ratings table window. OnDataLoaded
 * builds every widget controller once, subscribes to the table, window manager, ratings, ready
 * flag and tutorial events, and starts at First. Table toggles, battle results and button clicks
 * move between stages. SetStage records the previous stage, shows only the widgets listing the new
 * stage, and updates the result label, Esc behaviour and ready button. MoneysHud auto-update is
 * off while the manager is set up, so shown amounts change only when TakeReward or hiding the
 * window refreshes them. Dispose undoes all of this, but only if setup got past the window check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BattleResult = PlayersRatingsModule.BattleResult;
using PlayersRatingsModel = PlayersRatingsModule.PlayersRatingsModel;
using PrefabsManagerNGUI = NguiTools.PrefabsManagerNGUI;
using MoneysHud = LastCraftMoneyModule.MoneysHud;
using GameWindow = WindowsModule.GameWindow;
using WindowsManager = WindowsModule.WindowsManager;
using BankModule;
using ExperienceModule;
using GameOptionsModule;
using LastCraftGame;
using NguiTools;
using PlayerModule;
using PlayerModule.MyPlayer;
using PlayersRatingsTableModule;
using PvpMapSelectionModule;
using RemoteDataModule;
using WindowsModule;

namespace MatchProgressWidgetModule
{
	public class MatchProgressWidgetsManager : SharedObject
	{
		/// <summary>
		/// When true, Next leaves to story mode instead of advancing to Stage.Next. First it stores
		/// AfterTutorialMapId as the appointment location if that id is positive.
		/// </summary>
		public bool EnableCompleteTutorial { get; set; }
		public int AfterTutorialMapId { get; set; }

		public GameWindow Window { get { return window_; } }
		public Stage CurrentStage { get { return currentStage_; } }

		public enum Align
		{
			Left,
			Center,
			Right
		}

		public enum Stage
		{
			Undefined = 0,
			First,
			Battle,
			Win,
			WinReward,
			Lose,
			Next,
			CompleteTutorial
		}

		public enum WidgetType {
			Back,
			Leave,
			SelectMode,
			SuggestedMaps,
			Start,
			Reward,
			TakeReward,
			Confirm,
			CompleteTutorial
		}

		private Stage currentStage_;
		/// <summary>
		/// Holds the last stage other than Undefined. Example: Win, then window hidden (Undefined,
		/// previous Win), then shown while not ready restores Win.
		/// </summary>
		private Stage previousStage_;

		private MatchProgressWidgetContainerHierarchy hierarchy_;
		private PlayersRatingsModel ratingsModel_;
		private PvpMapSelectionController pvpMapSelectionController_;
		private ExperienceManager experienceManager_;
		private PlayersRatingsTableController tableController_;
		private List<MatchProgressWidgetController> widgets_;
		private MatchResultLabelWidgetController resultLabelWidget_;
		private MyPlayerModel myPlayerModel_;
		private ReadyButtonModule.ReadyButtonController readyButtonController_;
		private GameWindow window_;
		private WindowsManager windowsManager_;
		private GameOptionsController gameOptions_;
		private PurchaseNotificator purchaseNotificator_;
		private MoneysHud moneysHud_;
		private TutorialPermanentController tutorialPermanentController_;

		public override void Dispose()
		{
			// A null table controller means OnDataLoaded never ran or found no window, so nothing
			// was subscribed or built and there is nothing to undo.
			if(tableController_ == null) return;

			tableController_.WindowToggled -= HandleWindowToggled;
			ratingsModel_.ResultRecieved -= HandleResultRecieved;
			windowsManager_.AnyWindowToggled -= HandleAnyWindowToggled;
			myPlayerModel_.IsReadyChanged -= HandleReadyChanged;
			tutorialPermanentController_.QuitPrimeDisabledChanged -= UpdateWidgetsVisibility;

			if(hierarchy_ != null) UnityEngine.Object.Destroy(hierarchy_.gameObject);

			window_ = null;

			if(gameOptions_ != null) {
				gameOptions_.RemoveHandler(HandleQuitPrime);
			}

			for(int i = 0; i < widgets_.Count; i++)
				widgets_[i].Dispose();

			if(resultLabelWidget_ != null)
				resultLabelWidget_.Dispose();

			if(HudSystem.GuiModuleHolder.TryGet(out moneysHud_))
				moneysHud_.AutoUpdate = true;
		}

		public override void OnDataLoaded()
		{
			currentStage_ = previousStage_ = Stage.Undefined;

			GetSharedObject(out tableController_);
			GetSharedObject(out tutorialPermanentController_);
			window_ = tableController_.Window;

			// With no table window the manager stays inert. Clearing tableController_ is what
			// makes Dispose skip its teardown.
			if(window_ == null) {
				tableController_ = null;
				return;
			}

			if(HudSystem.GuiModuleHolder.TryGet(out moneysHud_))
				moneysHud_.AutoUpdate = false;

			PrefabsManagerNGUI prefabs = GetSharedObject<PrefabsManagerNGUI>();
			prefabs.Load(PrefabHolders.MatchProgressWidgetPrefabsHolder);

			NguiTools.NguiManager nguiManager = GetSharedObject<NguiTools.NguiManager>();
			hierarchy_ = prefabs.InstantiateNGUIIn<MatchProgressWidgetContainerHierarchy>(PrefabNamesNgui.MatchProgressWidgetContainer, nguiManager.SafeArea.gameObject);
			hierarchy_.transform.localPosition = new Vector3(0.0f, -510, 0.0f);
			var panel = hierarchy_.GetComponentInChildren<UIPanel>();
			panel.depth = 310;
			// NGUI bottom anchor with relative 0 and absolute 20 keeps the container's bottom edge
			// 20 units above the safe area's bottom.
			hierarchy_.container.bottomAnchor = new UIRect.AnchorPoint { target = nguiManager.SafeArea.gameObject.transform, relative = 0f, absolute = 20 };
			hierarchy_.container.UpdateAnchors();

			// Widgets are built before the subscriptions below, because the handlers call
			// SetStage, which walks widgets_.
			BuildWidgets();

			GetSharedObject(out ratingsModel_);
			GetSharedObject(out pvpMapSelectionController_);
			GetSharedObject(out windowsManager_);
			GetSharedObject(out purchaseNotificator_);
			GetSharedObject(out experienceManager_);
			GetSharedObject(out myPlayerModel_);
			GetSharedObject(out readyButtonController_);

			tableController_.WindowToggled += HandleWindowToggled;
			ratingsModel_.ResultRecieved += HandleResultRecieved;
			windowsManager_.AnyWindowToggled += HandleAnyWindowToggled;
			myPlayerModel_.IsReadyChanged += HandleReadyChanged;
			tutorialPermanentController_.QuitPrimeDisabledChanged += UpdateWidgetsVisibility;

			// Syncs container visibility with the window's current state; First is then set
			// unconditionally.
			HandleWindowToggled();
			SetStage(Stage.First);

			Shared.Get(out gameOptions_);
			// Dispose removes this handler. HandleQuitPrime ignores the option's value and always
			// leaves.
			gameOptions_.AddHandler(24, HandleQuitPrime);
		}

		/// <summary>
		/// Only SuggestedMaps and Reward have their own controllers; every other type uses the
		/// plain base controller.
		/// </summary>
		private MatchProgressWidgetController CreateWidgetController(WidgetType type)
		{
			switch(type) {
			case WidgetType.SuggestedMaps:
				return new SuggestedMapsMatchProgressWidgetController();
			case WidgetType.Reward:
				return new RewardsMatchProgressWidgetController();
			default:
				return new MatchProgressWidgetController();
			}
		}

		private void HandleQuitPrime(bool value)
		{
			Leave();
		}

		private void HandleAnyWindowToggled()
		{
			HandleWindowToggled();
		}

		/// <summary>
		/// Returns the controller so callers can set langKey or isQuitButton before BuildWidgets
		/// calls Build, which reads langKey.
		/// </summary>
		private MatchProgressWidgetController Add(string prefabName, Action callback, WidgetType type, Align align, params Stage[] stages)
		{
			var controller = CreateWidgetController(type);
			controller.type = type;
			controller.align = align;
			controller.stages = new List<Stage>(stages);
			controller.prefabName = prefabName;
			if(callback != null) controller.Clicked += callback;
			widgets_.Add(controller);
			return controller;
		}

		private void BuildWidgets()
		{
			widgets_ = new List<MatchProgressWidgetController>();

			// Stage table: Leave in First and Next, suggested maps in Next, close in Battle, OK in
			// Win and Lose, take-reward and the rewards panel in WinReward. No widget lists
			// CompleteTutorial or Undefined, so those stages show none.
			var leaveButton = Add(PrefabNamesNgui.UIMediumWideButton, Leave, WidgetType.Leave, Align.Left, Stage.First, Stage.Next);
			leaveButton.langKey = "Ui_Match_LeaveMatch";
			leaveButton.isQuitButton = true;

			Add(PrefabNamesNgui.SuggestedMapsWidget, null, WidgetType.SuggestedMaps, Align.Center, Stage.Next);
			Add(PrefabNamesNgui.UICloseButton, Close, WidgetType.Back, Align.Left, Stage.Battle);
			Add(PrefabNamesNgui.UIMediumWideButton, Next, WidgetType.Confirm, Align.Center, Stage.Lose, Stage.Win).langKey = "UI_OK";
			Add(PrefabNamesNgui.UIMediumWideButton, TakeReward, WidgetType.TakeReward, Align.Right, Stage.WinReward).langKey = "Ui_Match_TakeReward";
			Add(PrefabNamesNgui.MatchRewardsWidget, null, WidgetType.Reward, Align.Center, Stage.WinReward);

			for(int i = 0; i < widgets_.Count; i++)
				widgets_[i].Build(hierarchy_);

			// Adds a child widget anchored to the full bounds of the leave button and carrying
			// TutorialObject ID 59. This is skipped if the leave button's Build produced no
			// object.
			if(leaveButton.gameObject != null) {
				var go = new GameObject("TutorialObject");
				go.transform.SetParent(leaveButton.gameObject.transform, false);
				var widget = go.AddComponent<UIWidget>();
				widget.SetAnchor(leaveButton.gameObject, 0, 0, 0, 0);
				NGUITools.AddMissingComponent<TutorialObject>(go).ID = 59;
			}

			resultLabelWidget_ = new MatchResultLabelWidgetController();
		}

		private void Close()
		{
			if(tableController_.WindowVisible) {
				tableController_.Toggle();
			}
		}

		private void HandleResultRecieved()
		{
			var battleResult = ratingsModel_.GetBattleResult();
			// Starts at Win, becomes Lose on a lost battle, and WinReward overrides both whenever
			// a reward exists. A lost battle with a reward therefore shows WinReward.
			var stage = Stage.Win;

			if(battleResult == BattleResult.Lose)
				stage = Stage.Lose;

			if(ratingsModel_.HasReward())
				stage = Stage.WinReward;

			SetStage(stage, battleResult, ratingsModel_.myPlayerRatingModel.place);
		}

		private void HandleWindowToggled()
		{
			if(window_ == null)
				return;

			// Another window coming to the front also hides the container and drops the stage to
			// Undefined. On showing again from Undefined, a ready player gets Battle and anyone
			// else gets previousStage_.
			var visible = window_.Visible && window_.IsFront;
			hierarchy_.gameObject.SetActive(visible);

			if(visible == true) {
				if(currentStage_ == Stage.Undefined) {
					if(!myPlayerModel_.IsReady)
						SetStage(previousStage_);
					else
						SetStage(Stage.Battle);
				}
			}
			else {
				// Needed because auto-update is off, so hiding the window is when the HUD catches
				// up on money changes.
				if(moneysHud_ != null)
					moneysHud_.UpdateAll();

				SetStage(Stage.Undefined);
			}
		}

		private void HandleReadyChanged()
		{
			Close();
		}

		private void Leave()
		{
			pvpMapSelectionController_.GoToStoryMode();
		}

		private void Next()
		{
			if(EnableCompleteTutorial == true) {
				if(AfterTutorialMapId > 0) {
					MyPlayerAppointmentModel appointmentModel;
					GetSharedObject(out appointmentModel);
					appointmentModel.locationByAppointment = AfterTutorialMapId;
				}

				Leave();
				return;
			}

			if(tableController_.WindowVisible) {
				tableController_.Toggle(true);
			}

			// The tutorial case has already returned above, so this always sets Stage.Next.
			SetStage(EnableCompleteTutorial == true ? Stage.CompleteTutorial : Stage.Next);

			// The table is toggled again on a later update. HandleWindowToggled keeps any stage
			// other than Undefined when the window shows, so Next survives the reopen.
			SolleTo.Infrastructure.UnityEvent.OnNextUpdate(tableController_.Toggle, 1);
		}

		private void TakeReward()
		{
			var reward = ratingsModel_.myPlayerRatingModel.reward;
			if(reward != null) {

				if(reward.money > 0) {
					// Only the rewarded currency's widget is refreshed here, since auto-update is
					// off. Next runs in every case, even with no reward.
					purchaseNotificator_.ExtractPvpReward(reward, null);
					if(moneysHud_ != null) moneysHud_.UpdateMoneyWidget(reward.moneyType);
				}
				if(reward.exp > 0)
					experienceManager_.InvokeExpGainCompleted(reward.exp);
			}

			Next();
		}

		private void SelectMode()
		{
			WindowsManagerShortcut.ToggleWindow<PvpModeSelectionWindow>();
		}

		private void SetStage(Stage stage, BattleResult battleResult = BattleResult.None, int place = 0)
		{
			// Undefined is never stored as the previous stage, so previousStage_ always holds the
			// last real stage.
			if(currentStage_ != Stage.Undefined) {
				previousStage_ = currentStage_;
			}
			currentStage_ = stage;
			UpdateWidgetsVisibility();

			if(resultLabelWidget_ != null)
				resultLabelWidget_.SetResult(battleResult, place);

			if(window_ != null)
				window_.CloseOnEsc = (stage == Stage.Battle || stage == Stage.Undefined);

			// First, Next and CompleteTutorial move the ready button into the container and set it
			// to ToBattle. Win, Lose and WinReward disable it. Battle and Undefined leave its type
			// unchanged.
			if(stage == Stage.First || stage == Stage.Next || stage == Stage.CompleteTutorial) {
				if(hierarchy_ != null && hierarchy_.right != null)
					readyButtonController_.SetParent(hierarchy_.readyHolder.gameObject);

				readyButtonController_.SetType(ReadyButtonModule.ReadyButtonType.ToBattle);
			} else if(stage != Stage.Battle && stage != Stage.Undefined)
				readyButtonController_.SetType(ReadyButtonModule.ReadyButtonType.DisableByMatchProgressWidget);
		}

		private void UpdateWidgetsVisibility()
		{
			foreach(var widget in widgets_) {
				// Also runs directly whenever the tutorial's quit-disabled flag changes, without
				// changing the stage.
				var widgetVisible = widget.stages.Contains(currentStage_);

				// The quit-disabled flag overrides the stage list, so the leave button stays
				// hidden even in First and Next.
				if(widget.isQuitButton && tutorialPermanentController_.QuitPrimeDisabled == true)
					widgetVisible = false;

				widget.SetActive(widgetVisible);
			}
		}
	}
}
