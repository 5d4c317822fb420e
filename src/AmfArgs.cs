/*
 * Holds an AmfPtr, a command string, an int seq and a byte array; copies of the struct share one
 * array.
 */
using NativeAmf;

public struct AmfArgs
{
	public AmfPtr amf;
	public string command;
	public int seq;
	public byte[] bytes;
}
