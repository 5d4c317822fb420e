/*
 * Locks or unlocks the game through two shared models: locking disables player input by game state
 * and shows the prime-loading splash, and unlocking reverses both.
 */
using UnityEngine;
using SolleTo.Infrastructure;
using SplashesModule;

namespace MyPlayerInput
{
    public class GameLocker: SharedObject
    {
        MyPlayerInputModel myPlayerInputModel_;
        SplashScreenModel splashScreenModel_;

        public override void Init()
        {
            GetSharedObject(out splashScreenModel_);
            GetSharedObject(out myPlayerInputModel_);
        }

        /// <summary>
        /// Needs Init to have run first, since both models are fetched there.
        /// </summary>
        public void Lock(bool value)
        {
            myPlayerInputModel_.EnabledByGameState = !value;
            splashScreenModel_.VisibleByPrimeLoading = value;
        }
    }
}
