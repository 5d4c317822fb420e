namespace SA.IOSDeploy
{
	/// <summary>
	/// CompilerFlag is 0, the default when no flag type is set.
	/// </summary>
	public enum FlagType
	{
		/// <summary>
		/// The compiler flags.
		/// </summary>
		CompilerFlag,
		/// <summary>
		/// The linker flags.
		/// </summary>
		LinkerFlag
	}
}
