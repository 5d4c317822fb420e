/// <summary>
/// Two static flags, both false by default, for tutorial mode and island-loading reports.
/// </summary>
public class StatisticsSettings
{
    public static bool isTutorial = false;
    public static bool reportIslandLoading = false;
}
