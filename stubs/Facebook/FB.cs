// Stand-in for the Facebook SDK's FB: sign-in, Graph requests and app requests answered at once from the
// permissions the caller asks for and the account and friends in Facebook/friends.json; no key, no network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        private static JsonObject data_;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>The account and its friends, from friends.json beside the program.</summary>
        private static JsonObject Data
        {
            get
            {
                return data_ ?? (data_ = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Facebook", "friends.json"))).AsObject());
            }
        }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp()
        {
            Debug.Log("Facebook: app activated");
        }

        /// <summary>Signs the file's account in with the permissions asked for.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            var result = new Result();
            if (IsInitialized)
            {
                AccessToken.CurrentAccessToken = new AccessToken((string) Data["me"]["id"], permissions.ToList());
            }
            else
            {
                result.Error = "FB.Init has not been called";
            }
            callback?.Invoke(result);
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        /// <summary>
        /// "me" answers the account, "me/friends" its friends as "data": each with its id and the fields
        /// asked for ("fields=a,b.c(1)") that the file holds. Another path or no sign-in is an error.
        /// </summary>
        public static void API(string query, HttpMethod method, Action<IGraphResult> callback)
        {
            var parts = query.TrimStart('/').Split('?');
            var fields = parts.Length > 1 && parts[1].StartsWith("fields=")
                ? parts[1].Substring(7).Split(',').Select(field => field.Split('.', '(')[0]).Prepend("id").ToArray()
                : new[] { "id", "name" };
            var result = new Result();
            if (!IsLoggedIn)
            {
                result.Error = "Not logged in";
            }
            else if (parts[0] == "me")
            {
                result.RawResult = Select(Data["me"].AsObject(), fields).ToJsonString();
            }
            else if (parts[0] == "me/friends")
            {
                var friends = new JsonArray(Data["friends"].AsArray().Select(friend => (JsonNode) Select(friend.AsObject(), fields)).ToArray());
                result.RawResult = new JsonObject { ["data"] = friends }.ToJsonString();
            }
            else
            {
                result.Error = "Unknown path " + parts[0];
            }
            callback?.Invoke(result);
        }

        /// <summary>Sends the request to the given friends of the account; anyone else is an error.</summary>
        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, Action<IAppRequestResult> callback)
        {
            var friends = Data["friends"].AsArray().Select(friend => (string) friend["id"]).ToList();
            var result = new Result();
            var strangers = to.Where(id => !friends.Contains(id)).ToList();
            if (!IsLoggedIn || strangers.Count > 0)
            {
                result.Error = IsLoggedIn ? "Not a friend: " + string.Join(",", strangers) : "Not logged in";
            }
            else
            {
                Debug.Log("Facebook: app request \"" + message + "\" to " + string.Join(",", to));
            }
            callback?.Invoke(result);
        }

        private static JsonObject Select(JsonObject source, string[] fields)
        {
            var selected = new JsonObject();
            foreach (var field in fields.Where(source.ContainsKey))
            {
                selected[field] = source[field].DeepClone();
            }
            return selected;
        }
    }

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }
}
