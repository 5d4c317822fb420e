/// <summary>
/// Error codes set explicitly to 1002 through 1004, so the default 0 names no member.
/// </summary>
public enum SolleToErrorCode
{
	ConnectionTimeMaxedOut	= 1002,
	DownloadFile			= 1003,
	SocketError				= 1004
}
