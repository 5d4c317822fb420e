/*
 * Log entry that carries a category, the text and a MessageContainer.
 */
namespace LogSystem
{
    public struct Message
    {
        public Log.LogCategory category;
        public string message;
        public MessageContainer container;
    }
}
