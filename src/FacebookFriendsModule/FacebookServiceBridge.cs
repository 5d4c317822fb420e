/*
 * Wraps the Facebook Unity SDK for login, the user's name and id, the friends list and app-request
 * gifts. Init starts the SDK, or, if it is already initialized, only records an app activation.
 * Each SDK dialog pauses the game through GameModel under a reason string and resumes it in the
 * matching callback. Results come back through callbacks. A fetched friends list also goes to
 * FacebookController.InitFriends before the caller's callback runs.
 */
using Facebook.MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

namespace FacebookFriendsModule
{
    public class FacebookServiceBridge : SharedObject
    {
        private GameModel gameModel_;
        private FacebookController facebookController_;

        private string userName_;

        public bool Initialized
        {
            get { return FB.IsInitialized; }
        }

        public bool LoggedIn
        {
            get { return FB.IsInitialized && FB.IsLoggedIn; }
        }

        /// <summary>
        /// Checks login first, because the permission check reads the current access token.
        /// </summary>
        public bool HasGetFriendsPermission
        {
            get { return LoggedIn && CheckHasPermissions("user_friends"); }
        }

        public override void Init()
        {
            GetSharedObject(out facebookController_);
            GetSharedObject(out gameModel_);

            if (!FB.IsInitialized)
            {
                // OnHideUnity is the SDK's hide callback, which pauses or resumes the game when
                // SDK UI covers it.
                FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                FB.ActivateApp();
            }
        }

        public void Login(Action<bool> loginCallback)
        {
            // When the SDK is not initialized, failure is reported at once. When the user is
            // already logged in, success is reported without a new name request, so userName_
            // keeps whatever an earlier login set.
            if (!Initialized)
            {
                loginCallback.SafeInvoke(false);
                return;
            }

            if (LoggedIn)
            {
                loginCallback.SafeInvoke(true);
                return;
            }

            // The "FacebookAuth" pause is lifted in HandleLoginResult whatever the login outcome.
            gameModel_.SetPausedByActivity(true, "FacebookAuth");
            List<string> perms = new List<string>() { "public_profile", "user_friends" };
            FB.LogInWithReadPermissions(perms, r => HandleLoginResult(r, loginCallback));
        }

        public void LogOut()
        {
            FB.LogOut();
        }

        /// <summary>
        /// Success is judged by FB.IsLoggedIn rather than by the result object. A login then needs
        /// a second Graph request for the name before the callback reports true.
        /// </summary>
        private void HandleLoginResult(ILoginResult result, Action<bool> loginCallback)
        {
            gameModel_.SetPausedByActivity(false, "FacebookAuth");
            if (FB.IsLoggedIn)
            {
                FB.API("me?fields=name", HttpMethod.GET, r => HandleNameRequestResult(r, loginCallback));
            }
            else
            {
                Log("Login error {0}", result.Error);
                loginCallback.SafeInvoke(false);
            }
        }

        private void HandleNameRequestResult(IGraphResult result, Action<bool> loginCallback)
        {
            if (!string.IsNullOrEmpty(result.Error))
            {
                Log("HandleNameRequestResult Error {0}", result.Error);
                loginCallback.SafeInvoke(false);
                return;
            }
            
            // Only the name field of the Graph reply is read, and it is kept for GetUserName.
            var dict = (Dictionary<string, object>)Json.Deserialize(result.RawResult);
            userName_ = dict["name"].ToString();

            loginCallback.SafeInvoke(true);
        }

        public string GetUserId()
        {
            // Callers get the empty string rather than null when logged out or when there is no
            // token.
            if (LoggedIn && AccessToken.CurrentAccessToken != null)
            {
                return AccessToken.CurrentAccessToken.UserId;
            }
            return string.Empty;
        }

        public string GetUserName()
        {
            // Before any successful name request, the empty string is returned instead of null.
            if (!string.IsNullOrEmpty(userName_))
            {
                return userName_;
            }
            return string.Empty;
        }

        /// <summary>
        /// Both early checks report hasError with no friends array. On success the callback is
        /// called later from HandleFriendRequestResult.
        /// </summary>
        public void StartGetFriends(Action<GetFriendsResult> callback)
        {
            if (!Initialized)
            {
                callback.SafeInvoke(new GetFriendsResult() { hasError = true });
                return;
            }

            if (!HasGetFriendsPermission)
            {
                callback.SafeInvoke(new GetFriendsResult() { hasError = true });
                return;
            }

            // Asks for name, install flag and a 30 by 30 picture for each friend. Only id, name,
            // installed and the picture URL are read later.
            string request = "/me/friends?fields=name,email,first_name,gender,installed,picture.height(30).width(30)";
            FB.API(request, HttpMethod.GET, r => HandleFriendRequestResult(r, callback));
        }

        /// <summary>
        /// The gift is an app request to the single friend id, and the game stays paused under
        /// "FacebookSendGift" until the dialog returns. The callback gets false on cancel or error
        /// and true otherwise, together with the same friend.
        /// </summary>
        public void SendGift(string message, FacebookFriend friend, Action<bool, FacebookFriend> callback)
        {
            gameModel_.SetPausedByActivity(true, "FacebookSendGift");

            string message_ = message;
            FB.AppRequest(message_, new string[] { friend.id }, null, null, null, "data", null, result =>
            {
                gameModel_.SetPausedByActivity(false, "FacebookSendGift");
                if (result.Cancelled || !string.IsNullOrEmpty(result.Error)) callback.SafeInvoke(false, friend); else callback.SafeInvoke(true, friend);
            });
        }

        /// <summary>
        /// Linear search of the token's granted permissions for an exact string match.
        /// </summary>
        private bool CheckHasPermissions(string permission)
        {
            AccessToken token = AccessToken.CurrentAccessToken;
            bool hasRightsPermissions = false;
            foreach (string item in token.Permissions)
            {
                if (item == permission)
                {
                    hasRightsPermissions = true;
                    break;
                }
            }

            return hasRightsPermissions;
        }

        private void HandleFriendRequestResult(IGraphResult result, Action<GetFriendsResult> callback)
        {
            if (!string.IsNullOrEmpty(result.Error))
            {
                Log("HandleFriendRequestResult Error {0}", result.Error);
                callback.SafeInvoke(new GetFriendsResult() { hasError = true });
                return;
            }

            // The reply's data array holds one object per friend, and each object becomes the
            // FacebookFriend at the same index.
            var dict = (Dictionary<string, object>)Json.Deserialize(result.RawResult);
            var arrFriends = (List<object>)dict["data"];

            FacebookFriend[] friends = new FacebookFriend[arrFriends.Count];

            for (int i = 0; i < arrFriends.Count; i++)
            {
                var dictFriendEl = (Dictionary<string, object>)arrFriends[i];

                friends[i] = new FacebookFriend();
                FacebookResponseParseHelper.TryGet(dictFriendEl, "id", out friends[i].id);
                FacebookResponseParseHelper.TryGet(dictFriendEl, "name", out friends[i].facebookName);
                FacebookResponseParseHelper.TryGet(dictFriendEl, "installed", out friends[i].appInstalled);

                Dictionary<string, object> picture;
                // The picture URL sits two levels down, at picture.data.url, so TryGet is applied
                // once to each level in turn.
                FacebookResponseParseHelper.TryGet(dictFriendEl, "picture", out picture);

                Dictionary<string, object> data;
                FacebookResponseParseHelper.TryGet(picture, "data", out data);

                FacebookResponseParseHelper.TryGet(data, "url", out friends[i].pictureUrl);
            }

            // The controller receives the friends before the caller's callback does.
            facebookController_.InitFriends(friends);
            callback.SafeInvoke(new GetFriendsResult() { hasError = false, friends = friends });
        }

        private void InitCallback()
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                Log("Failed to Initialize the Facebook SDK");
            }
        }

        /// <summary>
        /// The SDK passes false when its UI hides the game. The game then stays paused under
        /// "FacebookHideUnity" until the SDK passes true.
        /// </summary>
        private void OnHideUnity(bool isGameShown)
        {
            if (isGameShown)
            {
                gameModel_.SetPausedByActivity(false, "FacebookHideUnity");
            }
            else
            {
                gameModel_.SetPausedByActivity(true, "FacebookHideUnity");
            }
        }

        private void Log(string format, params object[] p)
        {
            // Every message is logged as a Unity warning prefixed with "Facebook: ".
            Debug.LogWarningFormat("Facebook: " + format, p);
        }
    }
}
