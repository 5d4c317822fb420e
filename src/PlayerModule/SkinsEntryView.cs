namespace PlayerModule
{
    /// <summary>
    /// A skin of the content as the player has it.
    /// </summary>
    public class SkinsEntryView
    {
        public bool isBought;
    }
}
