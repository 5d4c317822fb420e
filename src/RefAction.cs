/// <summary>
/// Takes its argument by ref, so changes made to it are seen by the caller.
/// </summary>
public delegate void RefAction<T>(ref T arg);
