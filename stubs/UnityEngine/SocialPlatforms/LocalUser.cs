// Stand-in for UnityEngine.SocialPlatforms' local user and achievement (Game Center, Play Games): the player of
// SocialPlatforms/localUser.json, signed in by Authenticate; no key, no network.
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        string id { get; }

        string userName { get; }

        void Authenticate(Action<bool, string> callback);
    }

    public interface IAchievement
    {
        string id { get; }

        double percentCompleted { get; }
    }

    public class LocalUser : ILocalUser
    {
        private JsonObject data_;

        public bool authenticated { get; private set; }

        /// <summary>Empty until signed in.</summary>
        public string id
        {
            get { return authenticated ? (string) data_["id"] : string.Empty; }
        }

        public string userName
        {
            get { return authenticated ? (string) data_["userName"] : string.Empty; }
        }

        public void Authenticate(Action<bool, string> callback)
        {
            // In this stub, sign-in always succeeds from the local localUser.json file without
            // contacting any platform, unlike Unity, which asks the social platform and can report
            // failure.
            data_ = data_ ?? JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SocialPlatforms", "localUser.json"))).AsObject();
            authenticated = true;
            callback?.Invoke(true, null);
        }

        public void SignOut()
        {
            authenticated = false;
        }
    }

    internal class Achievement : IAchievement
    {
        public string id { get; set; }

        public double percentCompleted { get; set; }
    }
}
