namespace SA.Fitness
{

	/// <summary>
	/// Signifies whether the Data Source is a raw or derived data source.
	/// </summary>
	public enum DataSourceType
	{
		/// <summary>
		/// RAW is 0 and therefore the default of an unset field.
		/// </summary>
		RAW,
		DERIVED
	}
}
