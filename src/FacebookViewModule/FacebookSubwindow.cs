/*
 * Builds the tab's view from its prefab in the safe area and keeps it in step with three sources:
 * the login state, the friends model, and the gifts notification. The friends model's
 * FriendsInited event rebuilds one row per friend. Every change ends in UpdateView, which decides
 * from current state alone which parts show, so handlers can call it in any order. Dispose must
 * run to drop the subscriptions and the rows.
 */
using System.Collections.Generic;
using FacebookFriendsModule;
using HudSystem;
using SolleTo.Infrastructure;
using UnityEngine;
using WindowsModule;

namespace FacebookViewModule
{
    /// <summary>
    /// The social window's Facebook tab: until the player signs in, the connect text and button,
    /// which signs in; then one row a friend (named by its place), and the friends are asked for again each
    /// time the tab is shown. While gifts are received (the social badge counts them), a button takes them all.
    /// </summary>
    public class FacebookSubwindow : GameSubwindow
    {
        private readonly FacebookSubwindowHierarchy hierarchy_;
        private readonly FacebookController facebookController_;
        private readonly FacebookServiceBridge facebookServiceBridge_;
        private readonly FacebookFriendsModel facebookFriendsModel_;
        private readonly List<FacebookFriendItemView> rows_ = new List<FacebookFriendItemView>();
        private readonly GameNotificationsModule.GameNotification gifts_;

        public FacebookSubwindow()
        {
            Shared.Get(out facebookController_);
            Shared.Get(out facebookServiceBridge_);
            Shared.Get(out facebookFriendsModel_);

            prefabsManager_.Load(PrefabHolders.FacebookPrefabHolder);
            hierarchy_ = prefabsManager_.InstantiateNGUIIn<FacebookSubwindowHierarchy>(PrefabNamesNgui.FacebookSubwindow, nguiManager_.SafeArea.gameObject);
            container = hierarchy_.gameObject;

            hierarchy_.connectLabel.text = Localisations.Get(FacebookFriendsModule.LangMap.uiFacebookConnect1);
            hierarchy_.connectButtonLabel.text = Localisations.Get(FacebookFriendsModule.LangMap.uiFacebookConnectButton);
            hierarchy_.noFriendsLabel.text = Localisations.Get(FacebookFriendsModule.LangMap.uiNoFriendsLabel);
            ButtonSet.Up(hierarchy_.connectButton, Connect, ButtonSetGroup.InWindow);
            hierarchy_.takeGiftsButtonLabel.text = Localisations.Get(FacebookFriendsModule.LangMap.uiTakeAllGiftsButton);
            // The take-all button calls the controller directly. Its visibility depends on the
            // gift count in the friends model, not on the notification value.
            ButtonSet.Up(hierarchy_.takeGiftsButton, facebookController_.TakeAllGifts, ButtonSetGroup.InWindow);

            gifts_ = Shared.Get<GameNotificationsModule.GameNotificationsManager>().Get(FacebookController.GIFTS_NOTIFICATION);
            gifts_.ValueChanged += HandleGiftsChanged;
            facebookFriendsModel_.FriendsInited += Rebuild;
            ViewChanged += HandleViewChanged;
            UpdateView();
        }

        /// <summary>
        /// Goes into target, filling it below its top offset.
        /// </summary>
        public void SetAnchor(GameObject target, int top)
        {
            hierarchy_.transform.SetParent(target.transform, false);
            // Anchors the left, bottom and right edges to the target's edges, and the top edge to
            // the target's top less top; for example, top 40 puts the widget's top 40 units below
            // the target's.
            hierarchy_.widget.SetAnchor(target, 0f, 0, 0f, 0, 1f, 0, 1f, -top);
        }

        public override void Dispose()
        {
            facebookFriendsModel_.FriendsInited -= Rebuild;
            gifts_.ValueChanged -= HandleGiftsChanged;
            ViewChanged -= HandleViewChanged;
            DisposeRows();
            base.Dispose();
        }

        private void HandleViewChanged(object sender, BoolEventArguments e)
        {
            // Friends are asked for again only while the tab is visible and the player is logged
            // in; the rows themselves rebuild only when FriendsInited fires.
            if (Visible && facebookServiceBridge_.LoggedIn)
            {
                facebookServiceBridge_.StartGetFriends(null);
            }
            UpdateView();
        }

        private void HandleGiftsChanged(int count)
        {
            // The count is not used, because UpdateView reads the gift count from the friends
            // model.
            UpdateView();
        }

        private void Connect()
        {
            // The outcome is ignored, and the view is refreshed either way, so the connect parts
            // hide after a successful sign-in.
            facebookController_.Login(success => UpdateView());
        }

        private void Rebuild()
        {
            // Old rows are disposed first, so a rebuild never doubles rows; new rows follow
            // Friends.ValuesList, the order in which friends were first added.
            DisposeRows();
            foreach (var friend in facebookFriendsModel_.Friends.ValuesList)
            {
                var row = new FacebookFriendItemView(friend);
                row.SetParent(hierarchy_.table.transform, hierarchy_.scrollView);
                rows_.Add(row);
            }
            UpdateView();
        }

        private void UpdateView()
        {
            var loggedIn = facebookServiceBridge_.LoggedIn;
            hierarchy_.connectLabel.gameObject.SetActive(!loggedIn);
            hierarchy_.connectButton.gameObject.SetActive(!loggedIn);
            // Shown only when logged in with no rows, so a logged-in player sees it until the
            // first rebuild adds friends.
            hierarchy_.noFriendsLabel.gameObject.SetActive(loggedIn && rows_.Count == 0);
            hierarchy_.takeGiftsButton.gameObject.SetActive(facebookFriendsModel_.Gifts.Count > 0);
            hierarchy_.table.repositionNow = true;
        }

        private void DisposeRows()
        {
            foreach (var row in rows_)
            {
                row.Dispose();
            }
            rows_.Clear();
        }
    }
}
