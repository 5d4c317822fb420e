/// <summary>
/// A callback that reports one statistic, given by its id.
/// </summary>
public delegate void StatReport(int statId);
