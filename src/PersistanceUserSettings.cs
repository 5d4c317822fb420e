/// <summary>
/// Holds a single persisted field, the last news view time.
/// </summary>
public class PersistanceUserSettings
{
    public int lastNewsViewTime;
}
