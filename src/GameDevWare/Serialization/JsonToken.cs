namespace GameDevWare.Serialization
{
	/// <summary>
	/// Token values
	/// </summary>
	public enum JsonToken
	{
		/// <summary>
		/// Special char for uninitialized or unknown token.
		/// </summary>
		None,
		/// <summary>
		/// The '[' 
		/// </summary>
		BeginArray,
		/// <summary>
		/// The ']' 
		/// </summary>
		EndOfArray,
		/// <summary>
		/// The '{' 
		/// </summary>
		BeginObject,
		/// <summary>
		/// The '}' 
		/// </summary>
		EndOfObject,
		/// <summary>
		/// Item name that used in object. Unquoted.
		/// </summary>
		Member,
		/// <summary>
		/// Numeric liberal. Double/Int64
		/// </summary>
		Number,
		/// <summary>
		/// String liberal. Quoted.
		/// </summary>
		StringLiteral,
		/// <summary>
		/// DateTime value. Type is not native for JSON you have to specify ISO8601 parser.
		/// </summary>
		DateTime,

		/// <summary>
		/// Null value.
		/// </summary>
		Null,
		/// <summary>
		/// Boolean value.
		/// </summary>
		Boolean,

		/// <summary>
		/// End of the input stream had reached.
		/// </summary>
		EndOfStream,
	}

}
