/*
 * Disposable movement stepped by Update, exposing Complete and raising Completed.
 */
using System;

namespace ProjectilesModule.Movement
{
    public interface IProjectileMovement : IDisposable
    {
        event Action Completed;
        bool Complete { get; }

        void Update();
    }
}
