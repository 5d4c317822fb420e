/*
 * Battle outcomes with explicit values. Win is 0, so a default BattleResult reads as Win, not None
 * (5).
 */
using HudSystem;
using SolleTo.Infrastructure;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace PlayersRatingsModule
{
    public enum BattleResult
    {
        Win = 0,
        Lose = 1,
        Draw = 2,
        DeathmatchTop = 3,
        DeathmatchLow = 4,
        None = 5,
    }
}
