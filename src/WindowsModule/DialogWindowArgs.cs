namespace WindowsModule
{
    /// <summary>
    /// What a dialog window shows: its text.
    /// </summary>
    public class DialogWindowArgs
    {
        public string text;
    }
}
