/// <summary>
/// The numbering of the contexts. Leaving a location clears every context from Location up to, not
/// including, UI; Dialog and Popup are only reset. Count is the number of contexts.
/// </summary>
public enum GameContext
{
    Auto = 0,
    Application = 1,
    Game = 2,
    Location = 3,
    Hud = 4,
    WorldMap = 5,
    Online = 6,
    Match = 10,
    UI = 11,
    Dialog = 12,
    Popup = 13,
    Count = 14
}
