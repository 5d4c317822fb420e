/*
 * Builds one row of a friends list and keeps it in sync with its friend. The constructor gets
 * shared services, creates the row from a prefab, loads the friend's picture and wires the send
 * button to the gift controller. Update redraws the row whenever the friend or the friends model
 * raises its event. SetParent places the row under a scroll view. Dispose undoes the
 * subscriptions, the texture load and the game object.
 */
using System;
using SolleTo.Infrastructure.FileSystem;
using SolleTo.Utils.Unity;
using DG.Tweening;
using FacebookFriendsModule;
using GuiElementsModule;
using HudSystem;
using NguiTools;
using UnityEngine;

namespace FacebookViewModule
{
    public class FacebookFriendItemView : IDisposable
    {
        private FacebookFriendItemHierarchy hierarchy_= null!;
        private FacebookFriend friend_= null!;
        private NguiFileManager nguiFileManager_ = null!;
        private FacebookController facebookController_ = null!;
        private FacebookFriendsModel facebookFriendsModel_ = null!;
        private FileHolder fileHolder_ = null!;
        /// <summary>
        /// The two event subscriptions come before hierarchy_ is created, and the closing Update
        /// call fills the row before any later event does.
        /// </summary>
        public FacebookFriendItemView(FacebookFriend friend)
        {
            friend_ = friend;
            friend_.Updated += Update;

            Shared.Get(out PrefabsManagerNGUI prefabsManager, 2);
            Shared.Get(out NguiManager nguiManager);
            Shared.Get(out nguiFileManager_);
            Shared.Get(out facebookController_);
            Shared.Get(out facebookFriendsModel_);
            
            prefabsManager.Load(PrefabHolders.FacebookPrefabHolder);
            hierarchy_ = prefabsManager.Instantiate<FacebookFriendItemHierarchy>(PrefabNamesNgui.FacebookFriendItem);

            hierarchy_.sendButtonLabel.text = Localisations.Get("UI_SendGift");
            hierarchy_.sentLabel.text = Localisations.Get("UI_GiftSent");

            // With no picture URL no texture is requested, so fileHolder_ stays null and Dispose
            // skips unloading.
            if(!string.IsNullOrEmpty(friend_.pictureUrl))
                fileHolder_ = nguiFileManager_.SetUiTexture(hierarchy_.userIcon, friend_.pictureUrl);

            ButtonSet.Up(hierarchy_.sendButton, SendButtonClicked, ButtonSetGroup.InWindow);

            facebookFriendsModel_.CountersUpdated += Update;

            Update();
        }

        private void SendButtonClicked()
        {
            facebookController_.SendGift(friend_);
        }

        public void Update()
        {
            // The game object is named after the place, for example "2".
            hierarchy_.gameObject.name = friend_.position.ToString();
            hierarchy_.userNameLabel.text = friend_.CurrentName;
            hierarchy_.level.text = string.Format(Localisations.Get("UI_Death_Screen_Killer_Level"), friend_.level);

            hierarchy_.sendButton.gameObject.SwitchActive(friend_.CanSendGift);
            // The sent mark stands where the button was: a friend with a game account sent a gift this period.
            hierarchy_.sentLabel.gameObject.SwitchActive(friend_.userId > 0 && !friend_.CanSendGift);

            // When the model's limit is reached, the button can stay visible but is drawn in its
            // other visual state.
            ButtonsUtil.ChangeVisualState(hierarchy_.sendButton, !facebookFriendsModel_.LimitReached);

            // Places 1 to 3 get gold, silver and bronze icons with dark gray text. From 4 up the
            // text is grayed and the icon stays clear, so it is not seen. Place 0 gives dark gray
            // text and a clear icon.
            Color textColor = ColorUtils.HexToColor(friend_.position > 3 ? ColorScheme.GRAYED_TEXT : ColorScheme.DARK_GRAY);
            Color iconColor = Color.clear;

            if (friend_.position == 1) {
                iconColor = ColorUtils.HexToColor(ColorScheme.GOLD);
            }
            else if (friend_.position == 2) {
                iconColor = ColorUtils.HexToColor(ColorScheme.SILVER);
            }
            else if (friend_.position == 3) {
                iconColor = ColorUtils.HexToColor(ColorScheme.BRONZE);
            }

            hierarchy_.placeIcon.color = iconColor;
            hierarchy_.placeLabel.color = textColor;
            hierarchy_.placeLabel.text = friend_.position.ToString();
        }

        /// <summary>
        /// Both drag components get the scroll view, so dragging on the row or on its button
        /// scrolls the list. The false argument keeps the widget's local transform.
        /// </summary>
        public void SetParent(Transform parent, UIScrollView scrollView)
        {
            hierarchy_.dragScrollView.scrollView = scrollView;
            hierarchy_.buttonDragScrollView.scrollView = scrollView;
            hierarchy_.widget.transform.SetParent(parent, false);
        }

        /// <summary>
        /// The null checks and reset fields let a second call skip the unload and destroy steps.
        /// </summary>
        public void Dispose()
        {
            if(facebookFriendsModel_ != null)
                facebookFriendsModel_.CountersUpdated -= Update;
            if(friend_ != null)
                friend_.Updated -= Update;
            
            // The texture is unloaded through the manager before its holder is disposed.
            if (fileHolder_ != null) {
                nguiFileManager_.UnloadSafe(fileHolder_);
                fileHolder_.Dispose();
                fileHolder_ = null!;
            }
            if (hierarchy_ != null) {
                UnityEngine.Object.Destroy(hierarchy_.gameObject);
                hierarchy_ = null!;
            }
        }
    }
}
