namespace LogSystem
{
    /// <summary>
    /// Where log messages go. A target releases each container it is given once it is done with it.
    /// unityNative marks targets that print through the engine's Debug log.
    /// </summary>
    public abstract class LogTarget
    {
        public bool unityNative;

        public abstract void AddMessage(MessageContainer container);

        public abstract void Dispose();
    }
}
