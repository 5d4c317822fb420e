/// <summary>
/// The numbering of the contexts. Leaving a location clears every context from Location up to, not
/// including, UI; Dialog and Popup are only reset. The world map and the trips it starts outlive the
/// location, so its context stays too. Count is the number of contexts.
/// </summary>
public enum GameContext
{
    Auto = 0,
    Application = 1,
    Game = 2,
    Location = 3,
    Hud = 4,
    Online = 6,
    Match = 10,
    UI = 11,
    Dialog = 12,
    Popup = 13,
    WorldMap = 14,
    Count = 15
}
