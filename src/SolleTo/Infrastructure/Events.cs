/*
 * EventArgs carriers for bool, named byte-array, error, message and progress payloads. Most values
 * are set once through constructors. ErrorEventArguments.handled and the MessageEventArguments
 * display fields are public and writable, so senders or handlers can fill them in after
 * construction.
 */
using System;
using UnityEngine;

namespace SolleTo.Infrastructure;

public class BoolEventArguments : EventArgs
{
	public bool Value { get; private set; }

	public BoolEventArguments(bool value)
	{
		this.Value = value;
	}
}
public class BytesEventArguments : EventArgs
{
	public string Name { get; private set; }

	public byte[] Bytes { get; private set; }

	public BytesEventArguments(string name, byte[] bytes)
	{
		this.Name = name;
		this.Bytes = bytes;
	}
}
public class ErrorEventArguments : EventArgs
{
	public string Message { get; private set; }

	public int ErrorCode { get; private set; }

	public bool handled;

	/// <summary>
	/// When the caller gives no code, errorCode is -1; handled always starts false.
	/// </summary>
	public ErrorEventArguments(string message, int errorCode = -1)
	{
		this.Message = message;
		this.ErrorCode = errorCode;
		this.handled = false;
	}
}
public class MessageEventArguments : EventArgs
{
	public string Message { get; private set; }

	public MessageType type;

	public float position;

	public bool isCritical;

	public int fontSize;

	/// <summary>
	/// Nullable, so an unset color can be told apart from any real Color.
	/// </summary>
	public Color? color;

	public int buttonDelay;

	public MessageEventArguments(string message)
	{
		this.Message = message;
	}
}
public class ProgressEventArguments : EventArgs
{
	public float Progress { get; private set; }

	public ProgressEventArguments(float progress)
	{
		this.Progress = progress;
	}
}
