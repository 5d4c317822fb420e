namespace PlayerModule.Infrastructure
{
    using ArticulView;

    /// <summary>
    /// The bundles of the player skins' body models.
    /// </summary>
    public static class BodySkinModelGraphics
    {
        /// <summary>
        /// The skin's bundle under the skins' folder; false, with no name, for a skin the skins
        /// table has not.
        /// </summary>
        public static bool GetSkinBundleName(int skinId, out string fileName)
        {
            SkinsEntries entry;
            if (!ArticulViewContentMap.Skins.TryGetValue(skinId, out entry))
            {
                fileName = null;
                return false;
            }
            fileName = ArticulViewContentKeys.GetFullBundlePath30 + entry.bundle;
            return true;
        }
    }
}
