namespace FxEngineModule
{
    /// <summary>
    /// The ids of the moments table by name.
    /// </summary>
    public static class FxMoments
    {
        /// <summary>
        /// -1 for a name the table lacks, so it matches no effect.
        /// </summary>
        public static int NameToId(string name)
        {
            if (FxEngineContentMap.Moments != null)
            {
                foreach (MomentsEntries moment in FxEngineContentMap.Moments.Values)
                {
                    if (moment.Name == name)
                    {
                        return moment.Id;
                    }
                }
            }
            return -1;
        }
    }
}
