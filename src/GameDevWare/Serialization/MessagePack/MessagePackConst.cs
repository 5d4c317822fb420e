namespace GameDevWare.Serialization.MessagePack
{
	/// <summary>
	///		Represents byte order of serialized data.
	/// </summary>
	/// <seealso href="http://msgpack.org/">MessagePack - It's like JSON. but fast and small.</seealso>
	public enum Endianness
	{
		/// <summary>
		/// LittleEndian is 0, so an unset Endianness means little-endian. The MessagePack format
		/// itself stores multi-byte numbers big-endian, so little-endian data can only be read back
		/// with the same setting.
		/// </summary>
		LittleEndian,
		BigEndian,
	}

	/// <summary>
	///		Represents default known MessagePack ext types.
	/// </summary>
	public enum MsgPackExtType : byte
	{
		/// <summary>
		///		Not a real extension type.
		/// </summary>
		None = 0,
		/// <summary>
		///		Deprecated representation of DateTime instance.
		/// </summary>
		DateTimeOld = 1,
		/// <summary>
		///		Deprecated extension type to represent a System.Decimal instance.
		/// </summary>
		DecimalOld = 2,
		/// <summary>
		///		Represents a timestamp extension.
		/// </summary>
		DateTime = 40,
		/// <summary>
		///		Represents a System.DateTimeOffset instance.
		/// </summary>
		DateTimeOffset = 41,
		/// <summary>
		///		Represents a System.Decimal instance.
		/// </summary>
		Decimal = 42
	}
}
