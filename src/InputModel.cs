using SolleTo.Infrastructure;

/// <summary>
/// The input shared by the game: the instance of the latest pointer press, which a HUD button
/// press without its own instance stands for.
/// </summary>
public class InputModel : SharedObject
{
    public InputInstance CurrentInstance;
}
