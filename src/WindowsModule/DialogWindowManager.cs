namespace WindowsModule
{
    /// <summary>
    /// The dialog windows shown over the game (questions and confirmations).
    /// </summary>
    public class DialogWindowManager : SharedObject
    {
    }
}
