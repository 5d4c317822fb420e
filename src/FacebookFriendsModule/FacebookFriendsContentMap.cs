/*
 * On settings deserialization, replaces the static FacebookFriendsSettings with a new entry and
 * fills that entry from the content settings.
 */
using SolleTo;
using SolleTo.Content;

namespace FacebookFriendsModule
{
    public class FacebookFriendsContentMap : ContentMapBase
    {
        public static FacebookFriendsSettingsEntry FacebookFriendsSettings;

        public override void DeserializeSettings()
        {
            FacebookFriendsSettings = new FacebookFriendsSettingsEntry();
            FacebookFriendsSettings.Deserialize();
        }
    }
}
