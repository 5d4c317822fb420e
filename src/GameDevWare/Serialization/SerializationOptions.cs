using System;

namespace GameDevWare.Serialization
{
	/// <summary>
	/// Json serialization flags
	/// </summary>
	[Flags]
	public enum SerializationOptions
	{
		/// <summary>
		/// Plain JSON, numbers that don't fit in int/long or float/double range will be saved as quoted strings.
		/// </summary>
		None = 0x0,
		/// <summary>
		/// Suppress emitting of type information in JSON output
		/// </summary>
		SuppressTypeInformation = 0x2,
		/// <summary>
		/// Use indentation and the newlines.
		/// </summary>
		PrettyPrint = 0x4,
	}

}
