/*
 * Event kinds recorded for quest progress statistics, including start and end pairs for loading
 * and for loading version info.
 */
namespace LastCraft.QuestProgressStatisticsModule
{
    public enum EventType
    {
        Ui,
        LoadStart,
        LoadEnd,
        MoveStart,
        EnterZone,
        KillMob,
        Die,
        QuestPreform,
        DialogueStart,
        VersionInfoLoadStarted,
        VersionInfoLoadCompleted
    }
}
