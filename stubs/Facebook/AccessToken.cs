// Stand-in for the Facebook SDK's AccessToken: the signed-in account and the permissions it was given.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public class AccessToken
    {
        public AccessToken(string userId, IEnumerable<string> permissions)
        {
            UserId = userId;
            Permissions = permissions;
        }

        /// <summary>Null while nobody is signed in.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; }

        public IEnumerable<string> Permissions { get; }
    }
}
