using PopUpModule;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Tells the player something: the text is logged and shown as the top message for a while.
    /// </summary>
    public static class MessageBroadcaster
    {
        private const float INFO_TIMEOUT = 2f;

        public static void ReportInfo(string message)
        {
            Log.Info("Info: {0}", message);
            TopMessageController topMessage;
            if (Shared.TryGet(out topMessage))
            {
                topMessage.ShowMessage(message, INFO_TIMEOUT);
            }
        }
    }
}
