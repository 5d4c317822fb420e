namespace GameScreenManagerModule.GameState
{
    /// <summary>
    /// Whether coming back to the game may restart it: blocked while a store purchase is pending, so
    /// the store's own screen does not restart the game under the purchase.
    /// </summary>
    public class GameRestartOnFocusController : SharedObject
    {
        public bool RestartBlocked { get; private set; }

        public void SetBlockRestart(bool block)
        {
            RestartBlocked = block;
        }
    }
}
