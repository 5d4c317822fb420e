/// <summary>
/// Defines string keys under which values are stored in StatisticsData. Using these constants keeps
/// writers and TrySet readers on the same spelling. Some stored strings differ from their constant
/// names: TIME_RANGE is stored as "time" and FPS_RANGE as "fps", so lookups must use the string
/// values.
/// </summary>
public class StatisticsDataKey
{
    public const string TUTORIAL_PROGRESS = "tutorialProgress";
    public const string PLAYER_LEVEL = "playerLevel";
    public const string QUEST_ID = "questId";
    public const string QUEST_SORT_ID = "questSortId";
    public const string TUTORIAL_ZOMBIE_INDEX = "zombieIndex";
    public const string CHEST_ID = "chestId";
    public const string COMICS_ID = "comicsId";
    public const string TIME_RANGE = "time";
    public const string FPS_RANGE = "fps";
    public const string BUILDING_ID = "buildingId";
    public const string LOAD_ISLAND_PROGRESS = "loadIslandProgress";
    public const string PERS_ID = "persId";
    public const string INAPP_ID = "inappId";
    public const string AD_VIEW_TYPE = "adViewType";
    public const string DAY_COUNT = "dayCount";
}
