using System;

/// <summary>
/// The game's state and the HUD state it asks for. Each Changed event fires when its value changes.
/// </summary>
public class GameModel : SharedObject
{
    private GameStateType currentGameStateType_;
    private int currentGameHudState_;

    public event Action<GameStateType> CurrentGameStateTypeChanged;

    public event Action CurrentGameHudStateChanged;

    public GameStateType CurrentGameStateType
    {
        get { return currentGameStateType_; }
        set
        {
            if (currentGameStateType_ != value)
            {
                currentGameStateType_ = value;
                CurrentGameStateTypeChanged.SafeInvoke(value);
            }
        }
    }

    /// <summary>
    /// The HUD state of the lowest layer; 0 until the game sets another.
    /// </summary>
    public int CurrentGameHudState
    {
        get { return currentGameHudState_; }
        set
        {
            if (currentGameHudState_ != value)
            {
                currentGameHudState_ = value;
                CurrentGameHudStateChanged.SafeInvoke();
            }
        }
    }
}
