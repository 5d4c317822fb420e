using System;
using System.Collections.Generic;
using ReactivePrimitives;

/// <summary>
/// The game's state and the HUD state it asks for. Each Changed event fires when its value changes.
/// </summary>
public class GameModel : SharedObject
{
    private GameStateType currentGameStateType_;
    private int currentGameHudState_;

    /// <summary>
    /// True while the current location's map is loaded.
    /// </summary>
    public bool levelLoaded;

    /// <summary>
    /// True while the player travels between maps (the relocation state); false in a location.
    /// </summary>
    public readonly ReactiveProperty<bool> relocation = new ReactiveProperty<bool>();

    /// <summary>
    /// Raised to leave the prime game (the PvP match) before a relocation.
    /// </summary>
    public readonly ReactiveProperty<bool> exitPrime = new ReactiveProperty<bool>();

    /// <summary>
    /// Raised when the current game state has done its part and the next one may start.
    /// </summary>
    public readonly ReactiveProperty<bool> stateCompleted = new ReactiveProperty<bool>();

    private readonly HashSet<string> pausingActivities_ = new HashSet<string>();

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

    /// <summary>
    /// An outside activity (a sign-in or a dialog of a service) pauses the game while it runs: time
    /// stands still until every activity that paused it has ended.
    /// </summary>
    public void SetPausedByActivity(bool paused, string activity)
    {
        if (paused)
        {
            pausingActivities_.Add(activity);
        }
        else
        {
            pausingActivities_.Remove(activity);
        }
        UnityEngine.Time.timeScale = pausingActivities_.Count > 0 ? 0f : 1f;
    }
}
