/*
 * Holds one chat entry: its timestamp, the sender's persId and its text.
 */
using System;

namespace ChatModule
{
    public class ChatMessage
    {
        public DateTime timestamp;
        public string persId;
        public string message;
    }
}
