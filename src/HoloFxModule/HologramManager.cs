namespace HoloFxModule
{
    /// <summary>
    /// Finds the hologram of each notification type.
    /// </summary>
    public class HologramManager : SharedObject
    {
        /// <summary>
        /// Null for a type the table has no hologram for.
        /// </summary>
        public HologramsEntries GetHologram(HoloNotificationType type)
        {
            HologramsEntries entry;
            HoloFxContentMap.Holograms.TryGetValue((int) type, out entry);
            return entry;
        }
    }
}
