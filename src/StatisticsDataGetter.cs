/// <summary>
/// A callback that returns one piece of statistics data as a string.
/// </summary>
public delegate string StatisticsDataGetter();
