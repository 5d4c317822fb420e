/*
 * Byte log levels from OFF to ALL; no value 4 is defined.
 */
namespace ExitGames.Client.Photon
{
	public enum DebugLevel : byte
	{
		OFF = 0, 
		ERROR = 1,
		WARNING = 2,
		INFO = 3, 
		ALL = 5
	}
}
