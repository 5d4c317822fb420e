/// <summary>
/// Delegate with no parameters returning bool; any parameterless method that returns bool fits it.
/// </summary>
public delegate bool HonestWork();
