namespace SolleTo.Infrastructure;

/// <summary>
/// The kind of a message in MessageEventArguments; no caller names one yet.
/// </summary>
public enum MessageType
{
}
