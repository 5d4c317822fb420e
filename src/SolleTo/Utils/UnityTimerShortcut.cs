using System;

namespace SolleTo.Utils
{
    /// <summary>
    /// Runs an action once after the given seconds, on a timer of the first UnityTimerManager.
    /// </summary>
    public static class UnityTimerShortcut
    {
        public static UnityTimer SetTimer(Action action, float seconds)
        {
            var timer = Shared.Get<UnityTimerManager>().SetTimer(seconds);
            timer.Completed += action;
            return timer;
        }
    }
}
