/// <summary>
/// Takes its argument by ref and returns a bool.
/// </summary>
public delegate bool RefFunc<T>(ref T arg);
